using System;
using UnityEngine;

/// <summary>
/// A tooltip in the inspector that can stand several times on one field.
/// </summary>
[AttributeUsage(AttributeTargets.Field, AllowMultiple = true)]
public class TooltipStackableAttribute : PropertyAttribute
{
	public string testo;

	public TooltipStackableAttribute(string testo)
	{
		this.testo = testo;
	}
}

using System;
using UnityEngine;

/// <summary>
/// A header in the inspector that, unlike Unity's, can stand several times on one field.
/// </summary>
[AttributeUsage(AttributeTargets.Field, AllowMultiple = true)]
public class HeaderStackableAttribute : PropertyAttribute
{
	public string titolo;
	public object[] stile;

	public HeaderStackableAttribute()
	{
	}

	public HeaderStackableAttribute(string titolo, params object[] stile)
	{
		this.titolo = titolo;
		this.stile = stile;
	}
}

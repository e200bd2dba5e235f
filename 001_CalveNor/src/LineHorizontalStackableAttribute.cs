using System;
using UnityEngine;

/// <summary>
/// A horizontal line in the inspector; the numbers give its colour, thickness and margins.
/// </summary>
[AttributeUsage(AttributeTargets.Field, AllowMultiple = true)]
public class LineHorizontalStackableAttribute : PropertyAttribute
{
	public float[] stile;

	public LineHorizontalStackableAttribute(params float[] stile)
	{
		this.stile = stile;
	}
}

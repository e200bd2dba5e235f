using System;
using UnityEngine;

/// <summary>
/// A space in the inspector that can stand several times on one field.
/// </summary>
[AttributeUsage(AttributeTargets.Field, AllowMultiple = true)]
public class SpaceStackableAttribute : PropertyAttribute
{
	public float altezza = 8;

	public SpaceStackableAttribute()
	{
	}

	public SpaceStackableAttribute(float altezza)
	{
		this.altezza = altezza;
	}
}

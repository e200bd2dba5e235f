using System;
using UnityEngine;

/// <summary>
/// Draws an array or a list in the inspector as a list whose items can be dragged into another
/// order; typeSpecificCustomType names a drawer for its items.
/// </summary>
public class ReordableAttribute : PropertyAttribute
{
	public Type typeSpecificCustomType;
}

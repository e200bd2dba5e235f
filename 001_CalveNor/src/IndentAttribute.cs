using UnityEngine;

/// <summary>
/// Draws the field in the inspector one step further in.
/// </summary>
public class IndentAttribute : PropertyAttribute
{
}

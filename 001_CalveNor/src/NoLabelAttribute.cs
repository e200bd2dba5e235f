using UnityEngine;

/// <summary>
/// Draws the field in the inspector without its label.
/// </summary>
public class NoLabelAttribute : PropertyAttribute
{
}

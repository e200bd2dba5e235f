using UnityEngine;

/// <summary>
/// Draws a bool field with its toggle on the left of the label.
/// </summary>
public class ToggleSinistraAttribute : PropertyAttribute
{
}

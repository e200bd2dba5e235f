using UnityEngine;

/// <summary>
/// Draws a bool field as a button that stays pressed while it is true.
/// </summary>
public class ToggleBottoneAttribute : PropertyAttribute
{
}

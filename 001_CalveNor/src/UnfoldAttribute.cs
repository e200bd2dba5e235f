using UnityEngine;

/// <summary>
/// Draws the field's content in the inspector already open.
/// </summary>
public class UnfoldAttribute : PropertyAttribute
{
}

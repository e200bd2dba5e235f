using UnityEngine;

/// <summary>
/// Draws the field in the inspector with a colour of its own, to set it apart.
/// </summary>
public class ColoratoAttribute : PropertyAttribute
{
}

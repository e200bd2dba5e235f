using UnityEngine;

/// <summary>
/// Lets the field be edited in the inspector only while the game is playing.
/// </summary>
public class EnableInPlayModeAttribute : PropertyAttribute
{
}

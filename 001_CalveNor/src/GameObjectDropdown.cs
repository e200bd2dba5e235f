using UnityEngine;

/// <summary>
/// The inspector drawer that shows a list's items as a drop-down of the scene's GameObjects; named by
/// Reordable's typeSpecificCustomType.
/// </summary>
public class GameObjectDropdown : PropertyAttribute
{
}

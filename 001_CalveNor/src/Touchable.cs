using UnityEngine;

/// <summary>
/// The component a piece is touched through: it hands the touches on it to its object.
/// </summary>
public class Touchable : MonoBehaviour
{
}

using UnityEngine;

/// <summary>
/// Marks a body that DragRigidbody may take and carry with a touch.
/// </summary>
public class OggettoTenibile : MonoBehaviour
{
}

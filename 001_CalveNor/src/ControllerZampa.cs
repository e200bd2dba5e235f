using UnityEngine;

/// <summary>
/// On a paw's body, which the mice see ahead of them: the path the paw comes along (its index).
/// A mouse hurries past a paw on any path but the level's pathTest.
/// </summary>
public class ControllerZampa : MonoBehaviour
{
    public int path;
}

using UnityEngine;

/// <summary>
/// A coin on the mice's track (ControllerTopolini.listaMonete): a point sends the coins to a mouse,
/// their collider off and their tag changed so that they are not picked up again.
/// </summary>
public class MoneteTopolini : MonoBehaviour
{
}

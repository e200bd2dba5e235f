using UnityEngine;

/// <summary>
/// The sekigami of the sushi game's malus plate; evidenzia is on once a new plate is laid.
/// </summary>
public class SekigamiController : MonoBehaviour
{
	public bool evidenzia;
}

using UnityEngine;

/// <summary>
/// A moving object of the swords game (a target or a bonus, as its oggetto says). A sword that
/// goes through it marks it attraversato.
/// </summary>
public class SpostaSprite : MonoBehaviour
{
	public Oggetto oggetto;
	public bool attraversato;
}

using UnityEngine;

/// <summary>
/// A side of the swords game, as its sword and the controller reach it: which player it is,
/// whether the CPU plays it, and its wait after a round of throws (timerAttivo, with the time left).
/// </summary>
public class GiocatoreSpade : MonoBehaviour
{
	public Giocatore giocatore;
	public bool isCpu;
	public bool timerAttivo;
	public float tempoTimer;

	/// <summary>1 for red, 2 for blue.</summary>
	public int id => giocatore.id;
}

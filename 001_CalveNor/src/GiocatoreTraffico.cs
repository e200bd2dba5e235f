using UnityEngine;

/// <summary>
/// A player's side of the traffic game, as its car reaches it: which player it is, and its own
/// defeat when the car blows up.
/// </summary>
public class GiocatoreTraffico : MonoBehaviour
{
	public Giocatore giocatore;
	public ControllerTraffico controller;

	/// <summary>The side shows its own defeat.</summary>
	public GiocatoreTraffico gestioneUI => this;

	/// <summary>The car blew up and is gone: the game ends and the other player wins it.</summary>
	public void Sconfitta()
	{
		controller.Vittoria(giocatore.Inverso());
	}
}

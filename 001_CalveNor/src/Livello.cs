using UnityEngine;

/// <summary>
/// The level in play, as GameManager.livelloCorrente: the game's controller and its bagged items,
/// the sprites the level dresses with the deck's postcards.
/// </summary>
public class Livello : MonoBehaviour
{
	public ControllerLivello controllerLivello;

	public SpriteRenderer[] itemImbustati;

	/// <summary>The level in play: GameManager's livelloCorrente.</summary>
	public static Livello Istanza => GameManager.Istanza != null ? GameManager.Istanza.livelloCorrente : null;

	/// <summary>The level's game is on: its controller is set up and nobody has won yet.</summary>
	public bool Battle => controllerLivello.inizializzato && !controllerLivello.vinto;

	/// <summary>Where what appears during the game is kept (the paint game's power-ups).</summary>
	public Transform elementi;
}

using UnityEngine;

/// <summary>
/// The level in play, as GameManager.livelloCorrente: the game's controller and its bagged items,
/// the sprites the level dresses with the deck's postcards.
/// </summary>
public class Livello : MonoBehaviour
{
	public ControllerLivello controllerLivello;

	public SpriteRenderer[] itemImbustati;
}

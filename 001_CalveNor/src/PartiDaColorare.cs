using UnityEngine;

/// <summary>
/// The parts of a piece (a robot, a chameleon, a pizza) that take its colour. The chameleon takes
/// the colour of the player who is the chameleon, the pizza its player's; the robot only holds it.
/// </summary>
public class PartiDaColorare : MonoBehaviour
{
	/// <summary>
	/// Every renderer of the piece, sprites by their colour, the others by their material's.
	/// </summary>
	public void Colora(Giocatore giocatore)
	{
		Color colore = Controller.Instance.PrendiColoreGiocatore(giocatore);
		foreach (Renderer parte in GetComponentsInChildren<Renderer>(true))
		{
			if (parte is SpriteRenderer sprite)
				sprite.color = colore;
			else if (parte.material != null)
				parte.material.color = colore;
		}
	}
}

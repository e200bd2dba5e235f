using UnityEngine;

/// <summary>
/// A player of the paint game, on their roller: their side, the stick that pushes the roller (blue's
/// is left alone while the CPU plays it), their sounds, and how much of the floor is theirs.
/// </summary>
public class GiocatorePittura : MonoBehaviour
{
	public Giocatore giocatore;
	public Joystick joystick;
	public GiocatorePittura avversario;
	public AudioSource audio;
	public AudioClip[] audiEsplosione;

	/// <summary>How far around the roller a paint bomb splashes the player's colour.</summary>
	public float raggioBomba;

	/// <summary>
	/// The player covers more of the floor than the other, as last counted (a level count leaves it
	/// as it was): the controller shows their roller bigger.
	/// </summary>
	[ReadOnly] public bool InPossesso;

	/// <summary>The score shown for the player during the game; cleared when the roller is let go.</summary>
	[ReadOnly] public int punteggioInfoGame;

	private int punteggioInGame;

	// The roller reaches the player's sounds and scores through these names.
	public GiocatorePittura gioco => this;
	public GiocatorePittura blindatezza => this;
	public GiocatorePittura punteggi => this;

	public RulloPittura rullo => GetComponent<RulloPittura>();
	private ControllerPittura controller => rullo.controller;

	/// <summary>Blue's roller against the CPU drives itself.</summary>
	public bool CPU => controller.CPU && giocatore == Giocatore.BLU;

	public Color colore => giocatore == Giocatore.ROSSO ? controller.coloreRosso : controller.coloreBlu;

	/// <summary>The floor's pixels of the player's colour, as the controller last counted them.</summary>
	public int PunteggioInGame
	{
		get => punteggioInGame;
		set
		{
			punteggioInGame = value;
			if (punteggioInGame != avversario.punteggioInGame)
			{
				InPossesso = punteggioInGame > avversario.punteggioInGame;
				avversario.InPossesso = !InPossesso;
			}
		}
	}

	/// <summary>The roller ran into the power-up's box: the power-up on the field is the player's.</summary>
	public void GeneraPowerUp()
	{
		controller.powerUp.Raccolto(giocatore);
	}

	/// <summary>The bomb splashes the player's colour on the floor around their roller.</summary>
	public void PowerUp_Bomba()
	{
		Vector3 centro = rullo.meshRullo.position;
		controller.scriptCheDisegna.Dipingi(centro, centro, raggioBomba, colore);
	}
}

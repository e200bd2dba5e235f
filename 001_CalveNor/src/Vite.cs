using UnityEngine;

/// <summary>
/// Each player's lives (the CPU's are blue's). A life lost is a point for the other player, and the
/// player who has none left loses.
/// </summary>
public class Vite : MonoBehaviour
{
	public ControllerLivello controllerLivello;

	[ReadOnly]
	public int viteRosso;
	[ReadOnly]
	public int viteBlu;

	/// <summary>Lives given before Start would be lost: it starts both players at none.</summary>
	public bool Inizializzato { get; private set; }

	void Start()
	{
		viteRosso = 0;
		viteBlu = 0;
		Inizializzato = true;
	}

	public void AggiungiVite(int vite)
	{
		viteRosso += vite;
		viteBlu += vite;
	}

	/// <summary>
	/// The player loses a life (a heart); with the last one the match is over and the other
	/// player wins.
	/// </summary>
	public void Cuoricino(Giocatore giocatore)
	{
		if (controllerLivello.vinto)
			return;

		Giocatore avversario = giocatore == Giocatore.ROSSO ? Giocatore.BLU : Giocatore.ROSSO;
		int viteRimaste = giocatore == Giocatore.ROSSO ? --viteRosso : --viteBlu;

		controllerLivello.AumentaPunteggioGiocatore(avversario, 1, false);

		if (viteRimaste <= 0)
		{
			Partita.Instance.giocare = false;
			controllerLivello.Vittoria(avversario);
		}
	}
}

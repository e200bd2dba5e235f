using UnityEngine;

/// <summary>
/// The services a level reaches through instance: its sounds, the phone's vibration, the level in
/// play, the deck of postcards, the players' lecterns and canvases. It is an object of the level's
/// scene; the sounds are the AudioManager's, which outlives the scenes.
/// </summary>
public class GameManager : Singleton<GameManager>
{
	public Livello livelloCorrente;

	public Mazzetto mazzetto;

	public Leggio leggioOne;

	public Leggio leggioTwo;

	public Canvas canvaOne;

	public Canvas canvaTwo;

	/// <summary>The level's frame, which RompiFrame breaks; a level may have none.</summary>
	public RompiMesh frame;

	public AudioManager audioManager => AudioManager.Instance;

	/// <summary>The players at the device: one against the CPU, else two.</summary>
	public int numeroGiocatori => Controller.Instance.CPU ? 1 : 2;

	public void RompiFrame()
	{
		if (this.frame != null)
		{
			this.frame.Rompi();
		}
	}

	/// <summary>
	/// The phone vibrates for a vibration longer than zero (the engine's vibration has no length of
	/// its own).
	/// </summary>
	public void VibraDispositivo(long millisecondi)
	{
		if (millisecondi > 0)
		{
			Handheld.Vibrate();
		}
	}

	// Macchinine (car race): the first player to finish the laps wins the level in play.
	public void PassaVittoria(Giocatore giocatore)
	{
		this.livelloCorrente.controllerLivello.Vittoria(giocatore);
	}
}

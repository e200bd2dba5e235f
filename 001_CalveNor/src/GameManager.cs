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

	// Archery: the phase of the level (its bows read the fingers only in isGame) and the user's
	// data, whose level reached picks the pattern of targets.
	public FaseGioco faseGioco;

	public DatiUtente datiUtente = new DatiUtente();

	// Frogs (ControllerRane, Rana): the pond's state, which the frogs read here.

	/// <summary>The frogs' game is won: no frog jumps or comes back any more.</summary>
	public static bool gameOver => instance != null && instance.livelloCorrente.controllerLivello.vinto;

	/// <summary>The player whose frog jumps at a tap, by GiocatoreRana.ordinalIngioco: 0 red, 1 blue.</summary>
	public static int turno;

	/// <summary>The level takes no more taps (the game is won): a frog stops snapping and its jump brings no points.</summary>
	public static bool entrocca => instance != null && !instance.livelloCorrente.controllerLivello.canTap;

	/// <summary>How far from a frog's mouth it bites an insect.</summary>
	public static float raggioBocca = 1.2f;

	/// <summary>The height of a frog's leap with no pad in reach over its two seconds, 1 at the top.</summary>
	public AnimationCurve curvaSaltoNoNinfea;

	/// <summary>The insects over the pond, alive or dead.</summary>
	public Insetto[] Insetti => FindObjectsOfType<Insetto>();

	/// <summary>A frog's jump has ended: its player scores what it bit, and the turn passes to the other player.</summary>
	public void AssegnaPuntiDaSalto(int giocatore, int punti)
	{
		turno = 1 - giocatore;
		if (punti > 0)
		{
			livelloCorrente.controllerLivello.AumentaPunteggioGiocatore((Giocatore)giocatore, punti);
		}
	}

	// Macchinine (car race): the first player to finish the laps wins the level in play.
	public void PassaVittoria(Giocatore giocatore)
	{
		this.livelloCorrente.controllerLivello.Vittoria(giocatore);
	}

	// Diamond heist (ControllerDiamante): the player whose hand took the diamond.
	/// <summary>The diamond's taker scores in the level in play, which they win at its punteggioPerVincere.</summary>
	public GiocatoreDiamante giocatoreVincente { set => this.livelloCorrente.controllerLivello.AumentaPunteggioGiocatore(value.giocatore); }

	// Mice (ControllerTopolini: Topolino, ZampaGatto), which reach these as GameController: the
	// level's sounds play on the AudioManager's first channel, and a caught mouse's button lets go.
	public GameManager audioHandler => this;

	public AudioSource sourceGioco => audioManager.suoni[0];

	public GameManager gameplay1 => this;

	public GameManager ggscore => this;

	/// <summary>The button lets go of the mouse it held, until the player's next mouse takes it.</summary>
	public void HandlePressKey(Touchable tasto)
	{
		tasto.pressedDelegate = null;
		tasto.releasedDelegate = null;
	}
}

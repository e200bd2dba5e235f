using UnityEngine;

public class ControllerSnake : ControllerLivello
{
	public AudioClip suonoTempo;

	/// <summary>
	/// One Vector2 threshold is kept for each difficulty level.
	/// </summary>
	public Vector2 sogliaAzioneEasy;

	public Vector2 sogliaAzioneMedium;

	public Vector2 sogliaAzioneHard;

	public float larghezzaTeletrasporto;

	public Transform limiteDestro;

	public Transform limiteSinistro;

	public Transform limiteAlto;

	public Transform limiteBasso;

	public Snake serpenteRosso;

	public Snake serpenteBlu;

	private float timerSuono;

	private bool tic;

	/// <summary>
	/// Empty override, so the base ControllerLivello Start is not run for this level.
	/// </summary>
	public override void Start()
	{
	}

	private void FixedUpdate()
	{
	}

	public override void Inizializza()
	{
	}

	/// <summary>
	/// The snake that touched a body piece loses the round: the other player scores.
	/// </summary>
	public void SconfittaSnake(Snake serpente) => Punto(serpente == serpenteRosso ? Giocatore.BLU : Giocatore.ROSSO);

	/// <summary>
	/// pareggio defaults to false, so callers can pass only the player; the body is empty and
	/// ignores both arguments.
	/// </summary>
	public void Punto(Giocatore giocatore, bool pareggio = false)
	{
	}

	private void Resetta()
	{
	}
}

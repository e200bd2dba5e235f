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
	/// The mode and the difficulty, then the snakes wait for the count before they go.
	/// </summary>
	public override void Start()
	{
		base.Start();
		canTap = false;
	}

	/// <summary>
	/// While the snakes wait (canTap off): they start again at the game's first step and a second
	/// after a snake died, then a tick every half second, tic and toc, and on the third they go,
	/// with their controls back.
	/// While they go, a head that got through a wall comes in past the opposite one, as far inside
	/// the opposite limit as larghezzaTeletrasporto.
	/// </summary>
	private void FixedUpdate()
	{
		if (!inizializzato || vinto)
			return;
		if (!canTap)
		{
			float prima = timerSuono;
			timerSuono += Time.fixedDeltaTime;
			if (prima <= 0f && timerSuono > 0f)
				Resetta();
			else if (prima > 0f && (int)(timerSuono / .5f) > (int)(prima / .5f))
			{
				tic = !tic;
				AudioManager.Instance.Play(suonoTempo, tic ? 1f : .8f);
			}
			if (timerSuono >= 1.5f)
			{
				canTap = true;
				foreach (Snake serpente in new[] { serpenteRosso, serpenteBlu })
				{
					serpente.testa.gameObject.SetActive(true);
					serpente.primoPezzo.gameObject.SetActive(true);
					serpente.Avvia();
				}
			}
			return;
		}
		foreach (Snake serpente in new[] { serpenteRosso, serpenteBlu })
		{
			Vector3 posizione = serpente.transform.position;
			if (posizione.x > limiteDestro.position.x)
				posizione.x = limiteSinistro.position.x + larghezzaTeletrasporto;
			else if (posizione.x < limiteSinistro.position.x)
				posizione.x = limiteDestro.position.x - larghezzaTeletrasporto;
			if (posizione.y > limiteAlto.position.y)
				posizione.y = limiteBasso.position.y + larghezzaTeletrasporto;
			else if (posizione.y < limiteBasso.position.y)
				posizione.y = limiteAlto.position.y - larghezzaTeletrasporto;
			serpente.transform.position = posizione;
		}
	}

	/// <summary>
	/// Blue's snake goes by itself against the CPU, and its joystick goes.
	/// </summary>
	public override void Inizializza()
	{
		base.Inizializza();
		serpenteRosso.controllerLivello = this;
		serpenteBlu.controllerLivello = this;
		serpenteBlu.joystick.gameObject.SetActive(!CPU);
		timerSuono = 0f;
		tic = false;
	}

	/// <summary>
	/// The snake that touched a body piece loses the round: the other player scores.
	/// </summary>
	public void SconfittaSnake(Snake serpente) => Punto(serpente == serpenteRosso ? Giocatore.BLU : Giocatore.ROSSO);

	/// <summary>
	/// pareggio defaults to false, so callers can pass only the player. The round ends at once:
	/// the snakes stop and the players' controls go; the player scores unless it is a draw, and
	/// unless that wins the game the snakes start again a second later.
	/// </summary>
	public void Punto(Giocatore giocatore, bool pareggio = false)
	{
		if (!canTap || vinto)
			return;
		canTap = false;
		timerSuono = -1f;
		serpenteRosso.giocatore.canvasGiocatore.gameObject.SetActive(false);
		serpenteBlu.giocatore.canvasGiocatore.gameObject.SetActive(false);
		if (!pareggio)
			AumentaPunteggioGiocatore(giocatore);
	}

	/// <summary>
	/// The snakes back at their start, without their bodies; the CPU draws its reaction time for
	/// the round within the threshold of its difficulty.
	/// </summary>
	private void Resetta()
	{
		serpenteRosso.Resetta();
		serpenteBlu.Resetta();
		Vector2 soglia = impostazioneDifficolta == Difficolta.Easy ? sogliaAzioneEasy : impostazioneDifficolta == Difficolta.Hard ? sogliaAzioneHard : sogliaAzioneMedium;
		serpenteBlu.sogliaSecondiCambioDirezione = Random.Range(soglia.x, soglia.y);
	}
}

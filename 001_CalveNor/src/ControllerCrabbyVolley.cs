using System;
using UnityEngine;

public class ControllerCrabbyVolley : ControllerLivello
{
	//Attributi
	[Header("Attributi")]
	[Range(0,1)] public float difficolta;
	public float altezzaGranchio;
	public float velocitaPalla;
	public AnimationCurve curvaAnimazioneTraiettoria;
	public float potenzaEffetto;
	public float ritardoEffetto;

	public Box campoNord;
	public Box campoSud;
	private Vector3 centroCampoNord;
	private Vector3 centroCampoSud;

	public Transform posizionePallaNord;
	public Transform posizionePallaSud;

	//Animazioni
	[Header("Animazioni")]
	public Transizione onda;

	//Giocatori
	public Granchio granchioRosso;
	public Granchio granchioBlu;

	//Effetti palle
	public AncoraAiBordi scriptOmbrellone;
	public AncoraAiBordi scriptPalme;
	public PallaVolley scriptPalla;
	private BezierRenderer curvaTraiettoria;
	private Tween tweenTraiettoria;
	private bool canEffetto;

	public Touchable touchableRosso;
	public Touchable touchableBlu;

	//Suoni
	[Header("Suoni")]
	public AudioClip[] suonoRimbalzo;
	public AudioClip suonoFallo;

	public GameObject palla;
	public Transform posizioneLancio;
	public Transform manigliaLancio;
	public Transform posizioneArrivo;
	public Transform manigliaArrivo;
	private int rimbalzi;

	/// <summary>How long the knocked ball has lain still.</summary>
	private float tempoPallaFerma;

	/// <summary>The faults of the match (Rimbalza).</summary>
	private int score;

	/// <summary>Set when the setup is done: the game takes touches from then on.</summary>
	private bool popup { set => canTap = value; }

	#region Timeline Events

	public override void Start()
	{	
		base.Start();
	}

	// Update is called once per frame
	void Update()
	{
		// The ball is in play from the setup to the end of the match.
		if(!inizializzato || !canTap)
			return;

		Vector3 posizionePalla = palla.transform.position;
		// The side the ball is over: the court whose centre is nearer.
		Giocatore lato = Vector3.Distance(posizionePalla, centroCampoNord) < Vector3.Distance(posizionePalla, centroCampoSud) ? Giocatore.ROSSO : Giocatore.BLU;

		if(CPU)
		{
			// The CPU drags blue's crab as a finger would: towards the ball while it is on blue's side,
			// else back to its line under it; the harder the game, the longer the drag and the faster the crab.
			difficolta = difficoltaCalcolata;
			Vector3 obiettivo = lato == Giocatore.BLU ? posizionePalla : new Vector3(posizionePalla.x, posizionePallaSud.position.y, posizionePalla.z);
			Vector2 trascinamento = Camera.main.WorldToScreenPoint(obiettivo) - Camera.main.WorldToScreenPoint(granchioBlu.transform.position);
			if(trascinamento.magnitude < 1)
				granchioBlu.Ferma();
			else
				granchioBlu.Muovi(trascinamento * difficolta);
		}

		// A knocked ball flies until the sand stops it (a claw that turns it round slows it only for an
		// instant): once it has rested a quarter of a second, the side it lies on gives the other the point.
		if(palla.GetComponent<Rigidbody2D>().velocity.magnitude > 0.25f)
		{
			scriptPalla.vergine = false;
			tempoPallaFerma = 0;
		}
		else if(!scriptPalla.vergine && (tempoPallaFerma += Time.deltaTime) >= 0.25f)
			ResettaPosizioni(lato.Inverso());
	}

	public override void Inizializza()
	{	
		base.Inizializza();
		AudioManager.instance.Ambienta();

		centroCampoNord = (campoNord.posizioneInAltoSinistra + campoNord.posizioneInBassoDestra) / 2;
		centroCampoSud = (campoSud.posizioneInAltoSinistra + campoSud.posizioneInBassoDestra) / 2;

		palla = Instantiate(palla);
		scriptPalla = palla.GetComponent<PallaVolley>();
		scriptPalla.controller = this;

		granchioRosso.transform.position = posizionePallaNord.position;
		granchioRosso.controller = this;
		granchioRosso.gameObject.SetActive(true);

		granchioBlu.transform.position = posizionePallaSud.position;
		granchioBlu.controller = this;
		granchioBlu.gameObject.SetActive(true);

		rimbalzi = 0;

		popup = true;
    }


	public void OnDrawGizmos()
	{
		if(campoNord != null) campoNord.DrawGizmo(Color.red);
		if(posizionePallaNord != null) Gizmos.DrawSphere(posizionePallaNord.transform.position, 0.3f);
		
		if(campoSud != null) campoSud.DrawGizmo(Color.blue);
		if(posizionePallaSud != null) Gizmos.DrawSphere(posizionePallaSud.transform.position, 0.3f);
	}
	
    #endregion
	public void Rimbalza(Vector3 posizioneRimbalzo, Giocatore giocatoreCheHaColpito)
	{
		// From the third counted bounce on, a touch by the other player is a fault: the wave plays
		// and, once it reaches 0.2 of its progress, a point is scored and positions reset.
		if(rimbalzi >= 2 && scriptPalla.ultimoGiocatoreCheHaColpito != giocatoreCheHaColpito)
		{
			// Handlers are hooked only when Completed(true) reports true, so a fault during a
			// running wave adds no second set.
			if(onda.Completed(true))
			{
				score++;
				// Eleven points end the match; the wave handlers are still hooked below.
				if(score >= 11) 
					Vittoria();

				onda.onTransition += OnTransizioneOnda;

				void OnTransizioneOnda(float valore)
				{
					// Cleanup waits until the wave reaches 0.2 of its progress, not its start, and
					// runs once: the wave reports its progress every frame.
					if(valore >= 0.2f)
					{
						onda.onTransition -= OnTransizioneOnda;

						//cancelliamo tutto
						if(curvaTraiettoria != null)
						{
							Destroy(curvaTraiettoria.gameObject);
							curvaTraiettoria = null;
						}
						Destroy(tweenTraiettoria);
						tweenTraiettoria = null;

						// The point goes to the player who did not make this touch.
						ResettaPosizioni(giocatoreCheHaColpito.Inverso());
					}
				}
				onda.onFinished += OnFineOnda;

				// The local handlers unsubscribe themselves, so each wave fires them only once.
				void OnFineOnda()
				{
					onda.onTransition -= OnTransizioneOnda;
					onda.onFinished -= OnFineOnda;
				}
			}
		}

		// A repeat touch by the same player is ignored before any sound or count, so it neither
		// advances rimbalzi nor triggers a fault.
		if(scriptPalla.ultimoGiocatoreCheHaColpito == giocatoreCheHaColpito)
			return;

		if(rimbalzi >= 2)
		{
			onda.Play();
			AudioManager.instance.PlayEffect(suonoFallo, 0.5f);
		}
		else 
			AudioManager.instance.PlayEffect(suonoRimbalzo[UnityEngine.Random.Range(0, suonoRimbalzo.Length)], 0.5f);

		// After the third touch the last hitter is no longer updated, so the fault stays with the
		// player who caused it.
		if(rimbalzi <= 2)
		{
			scriptPalla.ultimoGiocatoreCheHaColpito = giocatoreCheHaColpito;
			scriptPalla.vergine = false;
		}

		rimbalzi++;
	}

	public void PallaTerra()
	{
		if(curvaTraiettoria != null)
		{
			Destroy(curvaTraiettoria.gameObject);
			curvaTraiettoria = null;
		}
		Destroy(tweenTraiettoria);
		tweenTraiettoria = null;

		// A ball nobody has hit is lifted to y = 50 and marked vergine again instead of awarding a
		// point.
		if(scriptPalla.ultimoGiocatoreCheHaColpito == null)
		{
			scriptPalla.vergine = true;
			scriptPalla.transform.position = new Vector3(0, 50, 0);
		}
		else
			ResettaPosizioni(scriptPalla.ultimoGiocatoreCheHaColpito.Inverso());
	}

	#region Private

	private void ResettaPosizioni(Giocatore giocatoreCheHaFattoPunto)
	{
		AumentaPunteggioGiocatore(giocatoreCheHaFattoPunto);

		// The crabs go back to their places, still; the ball waits in front of the scorer's crab, which serves.
		granchioRosso.transform.position = posizionePallaNord.position;
		granchioRosso.Ferma();
		granchioRosso.Resetta();
		granchioBlu.transform.position = posizionePallaSud.position;
		granchioBlu.Ferma();
		granchioBlu.Resetta();

		bool servizioRosso = giocatoreCheHaFattoPunto.IsRosso();
		palla.transform.position = (servizioRosso ? posizionePallaNord : posizionePallaSud).position + (servizioRosso ? Vector3.down : Vector3.up) * altezzaGranchio;
		palla.GetComponent<Rigidbody2D>().velocity = Vector2.zero;
		scriptPalla.vergine = true;
		rimbalzi = 0;
	}

	/// <summary>
	/// The side a crab plays for: red's, and blue's, or the CPU's while the CPU plays blue.
	/// </summary>
	public Giocatore GiocatoreInGioco(Granchio granchio) => granchio == granchioRosso ? Giocatore.ROSSO : CPU ? Giocatore.CPU : Giocatore.BLU;

	/// <summary>The side ahead wins.</summary>
	private void Vittoria() => Vittoria(GetGiocatoreConPunteggioMaggiore());

	/// <summary>A tween is stopped where it is.</summary>
	private static void Destroy(Tween tween) => tween?.Kill();

	public void EffettoPalla(Vector2 direzione, Giocatore giocatore)
	{
		// canEffetto is cleared below, so only one curve can be applied per flight.
		if(canEffetto)
		{
			Vector2 lanciatore = giocatore.IsRosso() ? centroCampoNord : centroCampoSud;
			// Only the x of the court centre is kept, so the offset is measured from the baseline
			// row.
			lanciatore.y = 0;

			Vector2 pallaInCampo = (Vector2)scriptPalla.transform.position - lanciatore;

			float scalare = Vector2.Dot(direzione.normalized, pallaInCampo);
			Debug.Log(scalare);

			// The projection is clamped to ±potenzaEffetto before scaling.
			if(scalare > potenzaEffetto)
				scalare = potenzaEffetto;
			else if(scalare < -potenzaEffetto)
				scalare = -potenzaEffetto;

			// Longer curves bend more; short ones still get at least a factor of 15, e.g. a mean
			// length of 0.05 gives 15, not 5.
			scalare *= Mathf.Clamp(curvaTraiettoria.Lunghezza.mean * 100, 15, float.MaxValue);

			// A running tween hands over its current value as the new duration; otherwise
			// velocitaPalla is used.
			tweenTraiettoria = new Tween(0, 1, tweenTraiettoria == null ? velocitaPalla : tweenTraiettoria.Actual(), curvaAnimazioneTraiettoria);
			UpdaterInputFloat updater = tweenTraiettoria.linkToGameObject(gameObject, ritardoEffetto);

			updater.OnUpdate += (float valore) =>
			{
				scriptPalla.transform.position = curvaTraiettoria.Evaluate(valore, new Vector2(0, scalare), true);
			};

			// Once the tween ends, the curve object is destroyed along with the tween reference.
			updater.OnDone += () =>
			{
				tweenTraiettoria = null;

				if(curvaTraiettoria != null)
				{
					Destroy(curvaTraiettoria.gameObject);
					curvaTraiettoria = null;
				}
			};

			canEffetto = false;
		}
	}

	#endregion
}

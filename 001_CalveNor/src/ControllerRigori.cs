using System.Collections;
using System.Linq;
using UnityEngine;

/// <summary>
/// Penalties. The field stays put: the ball at the bottom, the goal and its keeper at the top; the
/// camera turns so that the kicker of the turn sees the ball at their own end of the screen, the
/// keeper the goal at theirs. A ball inside the posts that the keeper does not stop is a goal for
/// the kicker; the roles swap after each kick. Against the CPU, blue kicks and dives by itself.
/// </summary>
public class ControllerRigori : ControllerLivello
{
	public Giocatore turno;

	public AudioClip suonoOvazione;

	public AudioClip suonoFischio;

	public Camera telecamera;

	public GameObject palla;

	public PallaCalcio scriptPalla;

	public Transform posizionePallaIniziale;

	public Transform traiettoriaTiroSinistra;

	public Transform traiettoriaTiroSinistraFuori;

	public Transform traiettoriaTiroCentro;

	public Transform traiettoriaTiroDestra;

	public Transform traiettoriaTiroDestraFuori;

	public Transform limitePortaSinistra;

	public Transform limitePortaDestra;

	public AnimationCurve curvaIngrandimentoPalla;

	public float velocitaTiro;

	public AnimationCurve curvaAnimazionePalla;

	public AudioClip[] suonoPalla;

	/// <summary>
	/// The ball's flight, read for how far along it is.
	/// </summary>
	private Tween tweenPalla;

	/// <summary>
	/// Flags toggled by code at runtime, so they are hidden from the Inspector; pallaLanciata and
	/// isDiving stay visible but read-only.
	/// </summary>
	[HideInInspector]
	public bool isLaunching;

	[HideInInspector]
	public bool isBouncing;

	[ReadOnly]
	public bool pallaLanciata;

	public GameObject portiere;

	/// <summary>
	/// Holds one of Centro, Destra or Sinistra, each matched by a posizionePortiere Transform
	/// below.
	/// </summary>
	public ControllerRigori.PosizionePortiere posizionePortiere;

	public Transform posizionePortiereCentro;

	public Transform posizionePortiereDestra;

	public Transform posizionePortiereSinistra;

	public Transform braccioSx;

	public Transform braccioDx;

	public SpriteRenderer corpoPortiere;

	private SpriteRenderer braccioDxSpriteRenderer;

	private SpriteRenderer braccioSxSpriteRenderer;

	public Transform posizioneBraccioAbbassatoDX;

	public Transform posizioneBraccioAbbassatoSX;

	public Transform posizioneBraccioAlzatoDX;

	public Transform posizioneBraccioAlzatoSX;

	public AudioClip suonoTuffo;

	public float velocitaTuffo;

	public AnimationCurve curvaAnimazioneTuffo;

	[HideInInspector]
	public float percentualeIngrandimento;

	[ReadOnly]
	public bool isDiving;

	public AudioSource MyAudioSource;

	public override void Start()
	{
		base.Start();
		braccioDxSpriteRenderer = braccioDx.GetComponent<SpriteRenderer>();
		braccioSxSpriteRenderer = braccioSx.GetComponent<SpriteRenderer>();
		TurnoCambiato();
	}

	/// <summary>
	/// The ball rises as it flies, bigger along curvaIngrandimentoPalla.
	/// </summary>
	private void Update()
	{
		if (!isLaunching || tweenPalla == null)
			return;
		percentualeIngrandimento = curvaIngrandimentoPalla.Evaluate(tweenPalla.percentualeProgresso);
		palla.transform.localScale = Vector3.one * (1 + percentualeIngrandimento);
	}

	/// <summary>
	/// A goal for giocatore; true when it wins the game.
	/// </summary>
	public bool Punto(Giocatore giocatore)
	{
		suonoOvazione.Play();
		return AumentaPunteggioGiocatore(giocatore);
	}

	/// <summary>
	/// The other player kicks next: after a moment the camera turns to their end, then the ball and
	/// the keeper are set again.
	/// </summary>
	public void CambiaTurno()
	{
		if (vinto)
			return;
		turno = turno.Inverso();
		Tween tweenTelecamera = LorrariaTween.Ruota(telecamera.gameObject, new Vector3(0, 0, turno == Giocatore.ROSSO ? 0 : 180), 0.5f);
		tweenTelecamera.delay = 1;
		tweenTelecamera.InvocaAlCompletamento(TurnoCambiato);
	}

	/// <summary>
	/// The ball on its spot, the keeper in the middle of the goal in the colour of who keeps it, and
	/// the whistle for the kick.
	/// </summary>
	private void TurnoCambiato()
	{
		telecamera.transform.rotation = Quaternion.Euler(0, 0, turno == Giocatore.ROSSO ? 0 : 180);
		pallaLanciata = isLaunching = isBouncing = isDiving = false;
		scriptPalla.Ferma();
		percentualeIngrandimento = 0;
		palla.transform.position = posizionePallaIniziale.position;
		palla.transform.localScale = Vector3.one;
		LorrariaTween.Cancella(portiere);
		portiere.transform.position = posizionePortiereCentro.position;
		posizionePortiere = ControllerRigori.PosizionePortiere.Centro;
		AbbassaBraccia();
		Color colorePortiere = controller.PrendiColoreGiocatore(turno.Inverso());
		corpoPortiere.color = braccioDxSpriteRenderer.color = braccioSxSpriteRenderer.color = colorePortiere;
		controller.Turno(turno);
		suonoFischio.Play();
		if (CPU && turno == Giocatore.BLU)
			StartCoroutine(TiroCPU());
	}

	/// <summary>
	/// The kicker's swipe, from their end towards the goal: the ball goes to the trajectory nearest
	/// to where the swipe's line, drawn from the ball, crosses the goal line; the outer ones are
	/// wide. A swipe away from the goal kicks nothing.
	/// </summary>
	public void OnSwipeTiratore(Tocco tocco)
	{
		if (!canTap || pallaLanciata || tocco.giocatore != turno || (CPU && tocco.giocatore == Giocatore.BLU))
			return;
		Vector3 direzione = telecamera.ScreenToWorldPoint(tocco.swipe.posizioneB) - telecamera.ScreenToWorldPoint(tocco.swipe.posizioneA);
		if (direzione.y <= 0)
			return;
		Vector3 partenza = posizionePallaIniziale.position;
		float x = partenza.x + direzione.x / direzione.y * (traiettoriaTiroCentro.position.y - partenza.y);
		Transform[] traiettorie = { traiettoriaTiroSinistraFuori, traiettoriaTiroSinistra, traiettoriaTiroCentro, traiettoriaTiroDestra, traiettoriaTiroDestraFuori };
		Tira(traiettorie.OrderBy(traiettoria => Mathf.Abs(traiettoria.position.x - x)).First().position);
	}

	/// <summary>
	/// The ball flies to posizione at velocitaTiro; there, inside the posts, it is a goal. A keeper
	/// in its way sends it back (PallaCalcio), and the tween ends without it.
	/// </summary>
	private void Tira(Vector3 posizione)
	{
		pallaLanciata = isLaunching = true;
		suonoPalla.Play();
		scriptPalla.Lanciata();
		float tempo = Vector3.Distance(palla.transform.position, posizione) / velocitaTiro;
		tweenPalla = LorrariaTween.Muovi(palla, posizione, tempo);
		tweenPalla.ImpostaAnimazione(curvaAnimazionePalla);
		tweenPalla.InvocaAlCompletamento(() =>
		{
			isLaunching = false;
			scriptPalla.Ferma();
			float arrivo = palla.transform.position.x;
			bool goal = arrivo > limitePortaSinistra.position.x && arrivo < limitePortaDestra.position.x;
			if (!goal || !Punto(turno))
				CambiaTurno();
		});
		if (CPU && turno == Giocatore.ROSSO)
			StartCoroutine(TuffoCPU(posizione, tempo));
	}

	/// <summary>
	/// The keeper's swipe, once the ball is on its way: a dive to the side the swipe points to.
	/// </summary>
	public void OnSwipePortiere(Tocco tocco)
	{
		if (!canTap || !isLaunching || isDiving || posizionePortiere != ControllerRigori.PosizionePortiere.Centro || tocco.giocatore == turno || (CPU && tocco.giocatore == Giocatore.BLU))
			return;
		float direzione = telecamera.ScreenToWorldPoint(tocco.swipe.posizioneB).x - telecamera.ScreenToWorldPoint(tocco.swipe.posizioneA).x;
		posizionePortiere = direzione < 0 ? ControllerRigori.PosizionePortiere.Sinistra : ControllerRigori.PosizionePortiere.Destra;
		Tuffo((direzione < 0 ? posizionePortiereSinistra : posizionePortiereDestra).position);
	}

	private void Tuffo(Vector3 posizione)
	{
		isDiving = true;
		AlzaBraccia();
		MyAudioSource.PlayOneShot(suonoTuffo);
		Tween tweenTuffo = LorrariaTween.Muovi(portiere, posizione, Vector3.Distance(portiere.transform.position, posizione) / velocitaTuffo);
		tweenTuffo.ImpostaAnimazione(curvaAnimazioneTuffo);
		tweenTuffo.InvocaAlCompletamento(TuffoFinito);
	}

	public void TuffoFinito()
	{
		isDiving = false;
		AbbassaBraccia();
	}

	public void AlzaBraccia()
	{
		braccioSx.position = posizioneBraccioAlzatoSX.position;
		braccioDx.position = posizioneBraccioAlzatoDX.position;
	}

	public void AbbassaBraccia()
	{
		braccioSx.position = posizioneBraccioAbbassatoSX.position;
		braccioDx.position = posizioneBraccioAbbassatoDX.position;
	}

	/// <summary>
	/// The CPU's kick, after a moment: with the chance of its difficulty into a corner, else down
	/// the middle or wide.
	/// </summary>
	private IEnumerator TiroCPU()
	{
		yield return new WaitForSeconds(Random.Range(0.8f, 1.5f));
		Transform[] traiettorie = Random.value < difficoltaCalcolata ? new[] { traiettoriaTiroSinistra, traiettoriaTiroDestra } : new[] { traiettoriaTiroSinistraFuori, traiettoriaTiroCentro, traiettoriaTiroDestraFuori };
		Tira(traiettorie[Random.Range(0, traiettorie.Length)].position);
	}

	/// <summary>
	/// The CPU's dive, the sooner the harder it plays: with the chance of its difficulty it reads
	/// the kick and goes to the place nearest to it, else it guesses.
	/// </summary>
	private IEnumerator TuffoCPU(Vector3 posizione, float tempo)
	{
		yield return new WaitForSeconds(tempo * (1 - difficoltaCalcolata) / 2);
		if (!isLaunching)
			yield break;
		Transform[] posizioni = { posizionePortiereCentro, posizionePortiereDestra, posizionePortiereSinistra };
		int scelta = Random.value < difficoltaCalcolata ? System.Array.IndexOf(posizioni, posizioni.OrderBy(punto => Mathf.Abs(punto.position.x - posizione.x)).First()) : Random.Range(0, posizioni.Length);
		posizionePortiere = (ControllerRigori.PosizionePortiere)scelta;
		Tuffo(posizioni[scelta].position);
	}

	/// <summary>
	/// The order of members fixes their underlying values: Centro is 0, Destra 1, Sinistra 2.
	/// </summary>
	public enum PosizionePortiere
	{
		Centro,
		Destra,
		Sinistra
	}
}

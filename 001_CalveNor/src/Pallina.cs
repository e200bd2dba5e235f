using System;
using System.Collections.Generic;
using UnityEngine;
using Random = UnityEngine.Random;

/// <summary>
/// The ping-pong ball. The table lies on the plane z = 0 under the camera, the south half (red's)
/// below the net and the north half above it; a height above the table is towards the camera, -z.
/// The ball waits at its server's serve position until that paddle swipes it, then flies along a
/// Bezier curve to the other half, bounces once there and flies on down to the floor, unless the
/// other paddle swipes it back on the way.
/// </summary>
public class Pallina : MonoBehaviour {
	private void Start() {
		traiettoria = new CurvaBezier { usaTransform = true };
		traiettoria.AssegnaTransform(bezierPuntoIniziale, bezierManigliaPuntoIniziale, bezierManigliaPuntoFinale, bezierPuntoFinale);
		Servizio(giocatoreCheServe);
	}
	/// <summary>
	/// Follows the ball's motion, sweeps it along its last step: a paddle in the way that may hit it
	/// (not the one that hit it last, only the server's while serving, and swiping) hits it. At the
	/// end of its curve the ball bounces if it is on the table, else it has fallen.
	/// </summary>
	private void FixedUpdate() {
		if (controller.vinto) return;
		Vector3 posizione = transform.position, movimento = posizione - oldPosizione;
		velocita = movimento / Time.fixedDeltaTime;
		if (movimento != Vector3.zero) direzione = movimento.normalized;
		colliderToccati = Array.ConvertAll(Physics.SphereCastAll(oldPosizione, raggioPallina, movimento, movimento.magnitude, layerMaskCollisori), hit => hit.collider);
		oldPosizione = posizione;
		colliderToccato = Array.Find(colliderToccati, collider => {
			Racchetta racchetta = collider.GetComponentInParent<Racchetta>();
			return racchetta != null && racchetta != racchettaCheHaColpito && (!isServing || racchetta.giocatore == giocatoreCheServe) && racchetta.PrendiParametriCollisione().potenza > 0;
		});
		if (colliderToccato != null && colliderToccato != oldColliderToccato)
			Collisione(colliderToccato.GetComponentInParent<Racchetta>() == racchettaNord ? TipoCollisore.RacchettaNord : TipoCollisore.RacchettaSud);
		oldColliderToccato = colliderToccato;
		if (isServing || tweenPallina == null || !tweenPallina.completato) return;
		if (Array.Exists(colliderToccati, collider => collider.GetComponentInParent<Racchetta>() == null)) Collisione(TipoCollisore.Tavolo);
		else PallinaCaduta();
	}
	/// <summary>
	/// A paddle sends the ball to the middle of the other half, moved sideways by its swipe's
	/// direction, bent by its spin and the faster the harder it swiped. The table bounces it on
	/// along its way, lower, down to the floor; a second bounce is a ball the other side missed.
	/// </summary>
	public void Collisione(TipoCollisore tipoCollisione) {
		void Vola(Vector3 arrivo, float altezza, float curvatura, float tempo) {
			Vector3 partenza = transform.position, alto = Vector3.back * altezza * 4 / 3 + Vector3.right * curvatura;
			// The curve reads the local positions of its points: they lie under the scene's root, at the origin.
			bezierPuntoIniziale.position = partenza;
			bezierManigliaPuntoIniziale.position = Vector3.Lerp(partenza, arrivo, 1 / 3f) + alto;
			bezierManigliaPuntoFinale.position = Vector3.Lerp(partenza, arrivo, 2 / 3f) + alto;
			bezierPuntoFinale.position = arrivo;
			LorrariaTween.Cancella(tweenPallina);
			tweenPallina = LorrariaTween.Muovi(gameObject, traiettoria, tempo);
			tweenPallina.ImpostaAnimazione(curvaAnimazione);
			tweenPallina.metodoAggiornamentoFisica = Tween.MetodoDaAggiornareFisica.Fixed_Update;
		}

		if (tipoCollisione == TipoCollisore.Tavolo) {
			if (ultimoCollisoreToccato == TipoCollisore.Tavolo) {
				PallinaCaduta();
				return;
			}
			ultimoCollisoreToccato = TipoCollisore.Tavolo;
			suoniPallina.Play();
			// On at the speed along the table that the curve ends with.
			Vector3 fine = (bezierPuntoFinale.position - bezierManigliaPuntoFinale.position) * 3 / tempoAnimazione;
			Vector3 arrivo = transform.position + new Vector3(fine.x, fine.y, 0) * tempoAnimazione * coefficienteRimbalzo;
			arrivo.z = coordinataPavimento;
			Vola(arrivo, altezzaArco * coefficienteRimbalzo, 0, tempoAnimazione * coefficienteRimbalzo);
			return;
		}
		Racchetta racchetta = tipoCollisione == TipoCollisore.RacchettaNord ? racchettaNord : racchettaSud;
		Racchetta avversaria = racchetta == racchettaNord ? racchettaSud : racchettaNord;
		Racchetta.Parametri parametri = racchetta.PrendiParametriCollisione();
		parametri.LogParametri();
		racchettaCheHaColpito = racchetta;
		ultimoCollisoreToccato = tipoCollisione;
		isServing = false;
		suoniPallina.Play();
		tempoAnimazione = tempoAnimazioneIniziale / (1 + Mathf.Clamp01(parametri.potenza * modificatorePotenza));
		Transform campo = racchetta == racchettaNord ? puntoCentraleCampoSud : puntoCentraleCampoNord;
		Vola(campo.position + Vector3.right * parametri.direzione * modificatoreDirezione, altezzaArco, parametri.spin * modificatoreSpin, tempoAnimazione);
		if (avversaria.CPU) avversaria.CPUCaso();
	}
	/// <summary>
	/// A ball that bounced on the other half and fell is a point for the side that hit it; one that
	/// fell without bouncing there went out, and the point is the other side's.
	/// </summary>
	private void PallinaCaduta() {
		if (racchettaCheHaColpito == null) return;
		Giocatore giocatore = racchettaCheHaColpito.giocatore;
		Punto(ultimoCollisoreToccato == TipoCollisore.Tavolo ? giocatore : giocatore.Inverso());
	}
	/// <summary>
	/// The ball waits still at the server's serve position for its paddle; the CPU gets ready to
	/// serve by itself.
	/// </summary>
	private void Servizio(Giocatore giocatore) {
		LorrariaTween.Cancella(tweenPallina);
		tweenPallina = null;
		giocatoreCheServe = giocatore;
		isServing = true;
		racchettaCheHaColpito = null;
		oldColliderToccato = null;
		Racchetta racchetta = racchettaSud.giocatore == giocatore ? racchettaSud : racchettaNord;
		PulisciTrail();
		transform.position = oldPosizione = (racchetta == racchettaSud ? posizioneServizioSud : posizioneServizioNord).position;
		velocita = direzione = Vector3.zero;
		tempoAnimazione = tempoAnimazioneIniziale;
		if (racchetta.CPU) racchetta.CPUCaso();
	}
	private void OnDrawGizmos() {}
	private void PulisciTrail() {
		StartCoroutine(PulisciTrailCoroutine());
	}
	/// <summary>
	/// This is an iterator, so it only runs when it is started as a coroutine or enumerated. The
	/// trail stops and is cleared before the ball jumps to the serve, and emits again a frame later.
	/// </summary>
	private System.Collections.IEnumerator PulisciTrailCoroutine() {
		trailRenderer.emitting = false;
		trailRenderer.Clear();
		yield return null;
		trailRenderer.Clear();
		trailRenderer.emitting = true;
	}
	/// <summary>
	/// The point goes to the score, which ends the game at punteggioPerVincere; else the side that
	/// scored serves next.
	/// </summary>
	public void Punto(Giocatore giocatore) {
		LorrariaTween.Cancella(tweenPallina);
		tweenPallina = null;
		isServing = false;
		if (!controller.AumentaPunteggioGiocatore(giocatore)) Servizio(giocatore);
	}
	[SerializeField]
	[Space]
	[ButtonInspector("Servizio", new object[] {})]
	private bool inspector_bottone_13;
	private Giocatore giocatoreCheServe;
	private Tween tweenPallina;
	private Collider oldColliderToccato;
	private Collider colliderToccato;
	private Collider[] colliderToccati;
	[Header("Stato")][ReadOnly] public Vector3 direzione;
	private Vector3 oldPosizione;
	[ReadOnly] public Vector3 velocita;
	public float tempoAnimazioneIniziale;
	/// <summary>
	/// With Delayed, the inspector commits a new value only on Enter or loss of focus, not on every
	/// keystroke while typing.
	/// </summary>
	[Delayed]
	public float tempoAnimazione;
	/// <summary>
	/// These four points are read in order: start, start handle, end handle, end. This is the
	/// standard layout of a cubic Bezier curve.
	/// </summary>
	[Header("Bezier")]
	public Transform bezierPuntoIniziale;
	public Transform bezierManigliaPuntoIniziale;
	public Transform bezierManigliaPuntoFinale;
	public Transform bezierPuntoFinale;
	private TipoCollisore ultimoCollisoreToccato;
	private CurvaBezier traiettoria;
	[Header("Pallina")]
	[Range(0f, 0.33333334f)]
	public float raggioPallina;
	private Racchetta racchettaCheHaColpito;
	public SortingLayer sortingLayerRacchetta;
	[HideInInspector]
	public bool isServing;
	public float modificatoreDirezione;
	public float modificatoreSpin;
	public float modificatorePotenza;
	public float coefficienteRimbalzo;
	public float altezzaArco;
	public AnimationCurve curvaAnimazione;
	[Header("Punti")]
	public LayerMask layerMaskCollisori;
	[Header("Campo")]
	public Transform puntoCentraleCampoNord;
	public Transform puntoCentraleCampoSud;
	public Transform posizioneServizioNord;
	public Transform posizioneServizioSud;
	[Header("Racchette")]
	public Racchetta racchettaSud;
	public Racchetta racchettaNord;
	public float coordinataPavimento;
	public TrailRenderer trailRenderer;
	public SpriteRenderer spriteBordo;
	public SpriteRenderer spriteInterno;
	public ControllerPingPong controller;
	[Header("Audio")]
	public AudioClip[] suoniPallina;
}
public class Racchetta : MonoBehaviour {
	public Giocatore giocatore;
	[Tooltip("Se spunti qui, la racchetta è manovrata dall'intelligenza artificiale.")]
	public bool CPU;
	[Header("Velocità"), ReadOnly, Tooltip("Velocità di questa racchetta (in questo caso axis rappresentano x e y dello schermo) letta dall'Input Manager")]
	public Vector3 velocita;
	public float velocitaCPU;
	public Vector2 intervalloVelocitaCPU;
	public float lerpVelocitaRacchetta;
	public ControllerPingPong controllerLivello;
	public Racchetta.Parametri parametri;
	[Header("Racchetta")]
	public float altezzaRacchetta;
	public float secondiSuCuiFareIlSampling;
	public float angoloMassimoConsentitoGesture;
	/// <summary>
	/// This starts at -1, a negative value that no real time interval can have.
	/// </summary>
	private float tempoTraSample = -1f;
	private float timerSample;
	public List<Vector3> listaSampleVettoriTiro;
	[Header("Variabili CPU")]
	public Pallina pallina;
	private Transform myTransform;
	private Vector3 oldPosizione;
	[Header("Variabili calcolo tiro"), Tooltip("Numero di campioni usati per calcolare il vettore di tiro.")]
	public int numeroSampleVettoreTiro = 5;
	private Vector3 posizione;
	private Vector3 posizionePallinaCPU;
	private Vector3 offsetCasualeCPU;
	/// <summary>
	/// The paddle is held altezzaRacchetta above the table (towards the camera, -z), where it is.
	/// </summary>
	private void Start() {
		myTransform = transform;
		posizione = oldPosizione = myTransform.position = new Vector3(myTransform.position.x, myTransform.position.y, -altezzaRacchetta);
		tempoTraSample = secondiSuCuiFareIlSampling / numeroSampleVettoreTiro;
	}
	/// <summary>
	/// A player's paddle eases to its finger and samples its own velocity for the swipe; the CPU's
	/// goes for the ball at its speed: into it to serve, across to meet it when it comes.
	/// </summary>
	private void FixedUpdate() {
		if (controllerLivello.vinto) return;
		if (CPU) {
			Vector3 palla = pallina.transform.position, avanti = pallina.racchettaSud == this ? Vector3.up : Vector3.down, bersaglio = myTransform.position;
			bool miaMeta = (palla.y - (pallina.puntoCentraleCampoNord.position.y + pallina.puntoCentraleCampoSud.position.y) / 2) * avanti.y < 0;
			posizionePallinaCPU = palla + offsetCasualeCPU;
			if (pallina.isServing) {
				if (miaMeta) bersaglio = new Vector3(palla.x, palla.y, bersaglio.z);
			}
			else if (Vector3.Dot(pallina.velocita, avanti) < 0)
				bersaglio.x = Mathf.Clamp(posizionePallinaCPU.x, controllerLivello.vincoloSX.position.x, controllerLivello.vincoloDX.position.x);
			myTransform.position = Vector3.MoveTowards(myTransform.position, bersaglio, velocitaCPU * Time.fixedDeltaTime);
		}
		else
			myTransform.position = Vector3.Lerp(myTransform.position, posizione, lerpVelocitaRacchetta * Time.fixedDeltaTime);
		velocita = (myTransform.position - oldPosizione) / Time.fixedDeltaTime;
		oldPosizione = myTransform.position;
		if (CPU || (timerSample += Time.fixedDeltaTime) < tempoTraSample) return;
		timerSample = 0;
		listaSampleVettoriTiro.Add(velocita);
		if (listaSampleVettoriTiro.Count > numeroSampleVettoreTiro) listaSampleVettoriTiro.RemoveAt(0);
		CalcolaParametri();
	}
	/// <summary>
	/// The CPU's next shot, at the difficulty: its speed, where along the paddle it meets the ball,
	/// and where it sends it: inside the table, or, by the chance of error, wide of it.
	/// </summary>
	public void CPUCaso() {
		float difficolta = controllerLivello.difficoltaCalcolata;
		velocitaCPU = Mathf.Lerp(intervalloVelocitaCPU.x, intervalloVelocitaCPU.y, difficolta);
		offsetCasualeCPU = new Vector3(Random.Range(-1f, 1f) * pallina.raggioPallina, 0, 0);
		parametri.potenza = velocitaCPU;
		parametri.spin = Random.Range(-0.5f, 0.5f);
		parametri.direzione = Random.value > difficolta ? Mathf.Sign(Random.Range(-1f, 1f)) * Random.Range(0.9f, 1f) : Random.Range(-0.5f, 0.5f);
	}
	/// <summary>
	/// The swipe from the last samples: its mean velocity must go forward, towards the other half,
	/// within angoloMassimoConsentitoGesture, else it is no shot. The power is its forward speed,
	/// the direction its sideways share (-1 to 1, along x) and the spin how much that share turned.
	/// </summary>
	public void CalcolaParametri() {
		Vector3 vettore = Vector3.zero, avanti = pallina.racchettaSud == this ? Vector3.up : Vector3.down;
		foreach (Vector3 sample in listaSampleVettoriTiro) vettore += sample;
		vettore.z = 0;
		if (vettore == Vector3.zero || Vector3.Angle(avanti, vettore) > angoloMassimoConsentitoGesture) {
			parametri.Azzera();
			return;
		}
		vettore /= listaSampleVettoriTiro.Count;
		parametri.potenza = Vector3.Dot(vettore, avanti);
		parametri.direzione = vettore.x / vettore.magnitude;
		parametri.spin = (listaSampleVettoriTiro[listaSampleVettoriTiro.Count - 1].x - listaSampleVettoriTiro[0].x) / vettore.magnitude;
	}
	public void OnDrawGizmos() {}
	/// <summary>
	/// The swipe ends with the finger.
	/// </summary>
	public void OnRelease(Tocco tocco) {
		if (CPU) return;
		listaSampleVettoriTiro.Clear();
		parametri.Azzera();
	}
	/// <summary>
	/// The paddle goes for the finger, between the side constraints and on its side of the net.
	/// </summary>
	public void OnKeep(Tocco tocco) {
		if (CPU || !controllerLivello.canTap) return;
		Vector3 punto = tocco.posizioneInWorld;
		float rete = (pallina.puntoCentraleCampoNord.position.y + pallina.puntoCentraleCampoSud.position.y) / 2;
		posizione = new Vector3(Mathf.Clamp(punto.x, controllerLivello.vincoloSX.position.x, controllerLivello.vincoloDX.position.x),
			pallina.racchettaSud == this ? Mathf.Min(punto.y, rete) : Mathf.Max(punto.y, rete), -altezzaRacchetta);
	}
	public Racchetta.Parametri PrendiParametriCollisione() { return parametri; }
	/// <summary>
	/// Serializable lets Unity show and save this nested class inside the Racchetta component.
	/// </summary>
	[Serializable]
	public class Parametri {
		public float spin;
		public float direzione;
		public float potenza;
		public void Azzera() {
			spin = 0;
			direzione = 0;
			potenza = 0;
		}
		public void LogParametri() {
			Debug.Log("Parametri tiro: spin " + spin + ", direzione " + direzione + ", potenza " + potenza);
		}
	}
}

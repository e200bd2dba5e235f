/*
 * Moves the object away from the position it has when played, by a movement vector, shaping the
 * motion with an animation curve and firing events at set points of progress. PlayOneShot starts a
 * coroutine that captures the start and end positions and sets tempo, which arms Update. Update
 * does all the moving: it advances valoreParametro, samples the curve into percentualeProgresso,
 * fires eventiAnimazione and lerps the position. A RectTransform moves by anchoredPosition,
 * otherwise local or world position is used according to isLocale.
 */
using System.Collections;
using UnityEngine;
public class Muovi : MonoBehaviour
{
	public enum TipoMovimento
	{
		Vector3,
		Transform
	}

	[Tooltip( "Indica se l'animazione è in esecuzione" )]
	public bool isPlaying;

	[Space][Tooltip( "Selezione di che tipo di movimento vuoi eseguire. Valori di input da inserire dritti. La tua posizione iniziale e finale vengono trovate automaticamente." )]
	public TipoMovimento tipoMovimento;

	[Tooltip( "È in locale a livello spaziale? O globale?" )][EnableIf( "tipoMovimento", EventControlType.Disable, TipoMovimento.Vector3 )]
	public bool isLocale;

	[Tooltip( "Indica in che direzione andare" )][EnableIf( "tipoMovimento", EventControlType.Disable, TipoMovimento.Vector3 )]
	public Vector3 vettoreMovimento;

	[Tooltip( "Al momento della chiamata a Play verrà registrata la posizione iniziale a cui crei una relazione con il Vector3 movimento" )][EnableIf( "tipoMovimento", TipoMovimento.Transform )]
	public Transform posizioneIniziale;

	[Tooltip( "È considerata in world space, ma ne viene riportata la posizione locale" )][EnableIf( "tipoMovimento", TipoMovimento.Transform )]
	public Transform posizioneFinale;

	[Tooltip( "Velocità di spostamento" )][Space]
	public float velocita;

	[Tooltip( "Utilizza deltaTime o no" )]
	public bool timeIndipendent;

	[Tooltip( "Crea una curva di spostamento" )]
	public AnimationCurve curva;

	[Tooltip( "Pausa tra un'animazione e l'altra con il relativo oggetto" )]
	public float pausaTraAnimazioni;

	[Tooltip( "Setta un valore offset se non vuoi partire dal valore 0 della curva" )]
	[Range( 0, 1 )]
	public float offsetAnimazione;

	[RangeStackable( 0, 1 )][ReadOnly] public float percentualeProgresso;

	[Space][EnableInPlayMode][ButtonInspector][SerializeField] bool inspector_bottone_PlayOneShot;
	[Reordable][Space][Header( "Eventi" )]
	public EventoAnimazione[] eventiAnimazione;
	[ButtonInspector][SerializeField] bool inspector_bottone_54;

	/// <summary>
	/// Seconds for valoreParametro to go from 0 to 1; it stays 0, leaving Update idle, until
	/// PlayOneShot copies velocita into it.
	/// </summary>
	float tempo;
	Transform trans;
	Vector3 posizioneInizialeVettore;
	Vector3 posizioneInizialeVettoreAnchored;
	Vector3 posizioneFinaleVettore;
	Vector3 posizioneFinaleVettoreAnchored;
	float t;
	float tempoPausa = 0;
	float deltaTime;
	float timerPausaTraAnimazioni = 0;
	float valoreParametro = 0;
	bool animazioneOneShotConclusa = false;
	float oldPercentualeProgresso;
	RectTransform rectTrans;
	bool hasRectTrans;

	bool IsMovimentoTransform() {
		return tipoMovimento == TipoMovimento.Transform;
	}

	void Start() {
		rectTrans = GetComponent<RectTransform>();

		isPlaying = false;

		AggiungiEvento();
	}

	/// <summary>
	/// Gives each event's target object an InvokeAttachment, adding one only when none is present;
	/// eventiAnimazione must not be null.
	/// </summary>
	void AggiungiEvento() {
		for (int i = 0; i < eventiAnimazione.Length; i++) {
			int e = i;

			InvokeAttachment allegato = eventiAnimazione[e].eventoRisultante.gameObject.GetComponent<InvokeAttachment>();
			if (allegato == null)
				allegato = eventiAnimazione[e].eventoRisultante.gameObject.AddComponent<InvokeAttachment>();
		}
	}

	void Update() {
		deltaTime = (timeIndipendent) ? Time.unscaledDeltaTime : Time.deltaTime;

		// Returns before the first play and whenever velocita is 0 or negative, which also keeps
		// the division below from dividing by zero.
		if (tempo <= 0) {
			return;
		}

		oldPercentualeProgresso = percentualeProgresso;

		if (timerPausaTraAnimazioni <= 0) {

			// With tempo 2 and a 0.0167 s frame this adds about 0.0083, so the value reaches 1
			// after 2 seconds.
			valoreParametro += deltaTime / tempo;
			// The curve is sampled at the t left by the previous frame, mirrored when negative:
			// offset 0.2 and valoreParametro 0.1 give t = -0.1, which is sampled at 0.1. The Loop
			// wrap set in OnValidate repeats the curve past 1.
			percentualeProgresso = curva.Evaluate( ( t < 0 ) ? -t : t );
			t = valoreParametro - offsetAnimazione;
		} else {
			timerPausaTraAnimazioni -= deltaTime;
		}

		//Agisci in base a dove è arrivato e agiscono di conseguenza gli eventi
		foreach (var evento in eventiAnimazione) {
			switch (evento.condizioneLancio) {
				case EventoAnimazione.CondizioneLancioEvento.Fisso: {
					// Fires when one more step of this size would carry valoreParametro from below
					// valoreLancio to at or above it: at 0.495, with a step of 0.0083 and
					// valoreLancio 0.5, it fires.
					if (valoreParametro < evento.valoreLancio &&
						valoreParametro + deltaTime / tempo >= evento.valoreLancio) {

						evento.eventoRisultante.SendMessage();
						break;
					}
				}
				break;

				case EventoAnimazione.CondizioneLancioEvento.InRange: {

					// Fires once on entering the window from moment0 to moment0 + valoreLancio,
					// and setting inLancio to Si stops it from repeating.
					if (valoreParametro >= evento.moment0 &&
						valoreParametro <= evento.moment0 + evento.valoreLancio &&
						evento.inLancio == InvokeAttachment.IsInInvoke.No) {

						evento.inLancio = InvokeAttachment.IsInInvoke.Si;
						evento.eventoRisultante.SendMessage();
					}

					// && binds tighter than ||, so inLancio goes back to No whenever
					// valoreParametro is below moment0, or when it is past the window while
					// inLancio is Gia.
					if (valoreParametro < evento.moment0 ||
						valoreParametro > evento.moment0 + evento.valoreLancio &&
						evento.inLancio == InvokeAttachment.IsInInvoke.Gia) {

						evento.inLancio = InvokeAttachment.IsInInvoke.No;
					}
				}
				break;
			}
		}

		// Past the cycle plus the pause, the one-shot is over, and the position writes below stop
		// until PlayOneShot clears the flag.
		if (valoreParametro > 1.0f + pausaTraAnimazioni) {
			animazioneOneShotConclusa = true;
			isPlaying = false;
		}

		// Restarts the cycle. When a pause is set, the timer is armed slightly longer than
		// pausaTraAnimazioni, and progress stays frozen while it counts down.
		if (t > 1.0f + pausaTraAnimazioni) {
			t = 0;

			valoreParametro = 0;
			if (pausaTraAnimazioni > 0)
				timerPausaTraAnimazioni = pausaTraAnimazioni + 0.01f;
		}

		// Vector3.Lerp clamps its factor to the range 0 to 1, so curve values outside that range
		// hold the position at an end point.
		if (!animazioneOneShotConclusa) {
			if (hasRectTrans) {
				rectTrans.anchoredPosition = Vector3.Lerp( posizioneInizialeVettoreAnchored, posizioneFinaleVettoreAnchored, percentualeProgresso );
			} else {
				if (isLocale)
					trans.localPosition = Vector3.Lerp( posizioneInizialeVettore, posizioneFinaleVettore, percentualeProgresso );
				else
					trans.position = Vector3.Lerp( posizioneInizialeVettore, posizioneFinaleVettore, percentualeProgresso );
			}
		}
	}

	void BottonePlayOneShot() {
		PlayOneShot();
	}

	public void PlayOneShot() {
		StartCoroutine( PlayOneShotCoroutine() );
	}

	IEnumerator PlayOneShotCoroutine() {
		trans = transform;

		rectTrans = GetComponent<RectTransform>();
		hasRectTrans = rectTrans != null;

		if (hasRectTrans) {
			posizioneInizialeVettoreAnchored = rectTrans.anchoredPosition;
			posizioneFinaleVettoreAnchored = (Vector3)rectTrans.anchoredPosition + vettoreMovimento;

			posizioneInizialeVettore = rectTrans.anchoredPosition;
			posizioneFinaleVettore = (Vector3)rectTrans.anchoredPosition + vettoreMovimento;

		} else {
			if (isLocale) {
				posizioneInizialeVettore = trans.localPosition;
				posizioneFinaleVettore = trans.localPosition + vettoreMovimento;
			} else {
				posizioneInizialeVettore = trans.position;
				posizioneFinaleVettore = trans.position + vettoreMovimento;
			}
		}

		if (IsMovimentoTransform()) {
			if (posizioneInizialeVettore == posizioneFinaleVettore && posizioneIniziale == null && posizioneFinale == null)
				yield return false;
			else {
				// Both default end points are remapped with RimappaXZ, then replaced by the world
				// position of whichever Transform is assigned. vettoreMovimento becomes their
				// difference and keeps that value for later plays.
				posizioneInizialeVettore = posizioneInizialeVettore.RimappaXZ( conversione: "TO2" );
				posizioneFinaleVettore = posizioneFinaleVettore.RimappaXZ( conversione: "TO2" );

				if (posizioneIniziale != null)
					posizioneInizialeVettore = ( posizioneIniziale.position ).RimappaXZ( conversione: "TO2" );
				if (posizioneFinale != null)
					posizioneFinaleVettore = ( posizioneFinale.position ).RimappaXZ( conversione: "TO2" );

				vettoreMovimento = posizioneFinaleVettore - posizioneInizialeVettore;
			}
		}

		tempo = velocita;
		// A play after a finished one starts again from the beginning of the cycle.
		if (animazioneOneShotConclusa) {
			t = 0.0f;
			valoreParametro = 0;
		}
		animazioneOneShotConclusa = false;

		// At the start of a cycle every InRange flag is cleared, so its event can fire again.
		if (t == 0.0f)
			for (int i = 0; i < eventiAnimazione.Length; i++)
				eventiAnimazione[i].inLancio = InvokeAttachment.IsInInvoke.No;

		// This loop only waits, since the movement happens in Update; the coroutine stays alive
		// while t is within the cycle and progress is neither exactly 0 nor exactly 1.
		while (t <= ( 1.0f + pausaTraAnimazioni ) && ( percentualeProgresso != 1.0f && percentualeProgresso != 0.0f )) {
			yield return new WaitForEndOfFrame();
		}
	}

	public void SetIsPlaying( bool val ) {
		isPlaying = val;
	}

	void OnValidate() {
		curva.preWrapMode = WrapMode.Loop;
		curva.postWrapMode = WrapMode.Loop;
	}

	void Reset() {
		// A linear curve from 0 to 1 makes progress equal the raw parameter; OnValidate then sets
		// its wrap modes.
		curva = AnimationCurve.Linear( 0, 0, 1, 1 );
		OnValidate();
	}
}

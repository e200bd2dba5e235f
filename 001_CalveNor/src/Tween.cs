using System;
using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// Per-animation record: most fields are public and set by the creator; which value fields matter
/// depends on tipoTween.
/// </summary>
public class Tween
{
	public int id;

	public Tween.TipoTween tipoTween;

	public GameObject gameObject;

	public Transform trDaMuovere;

	public float tempo;

	public float tempoCreazione;

	public CurvaBezier curvaBezierCorrente;

	public bool muoviX;

	public bool muoviY;

	public bool muoviZ;

	public Vector3 valoreVector3Iniziale;

	public Vector3 valoreVector3Tweening;

	public Vector3 valoreVector3DaRaggiungereFinale;

	public Vector2 valoreVector2Iniziale;

	public Vector2 valoreVector2Tweening;

	public Vector2 valoreVector2DaRaggiungereFinale;

	public float valoreFloatIniziale;

	public float valoreFloatTweening;

	public float valoreFloatDaRaggiungereFinale;

	/// <summary>
	/// Parallel arrays indexed per material or element; the Children variants add an outer index
	/// per child object.
	/// </summary>
	public float[] listaValoriFloatIniziali;

	public float[] listaValoriFloatTweening;

	public float[][] listaValoriFloatInizialiChildren;

	public float[][] listaValoriFloatTweeningChildren;

	public Quaternion valoreQuaternionIniziale;

	public Quaternion valoreQuaternioneTweening;

	public Quaternion valoreQuaternionDaRaggiungereFinale;

	public Color coloreIniziale;

	public Color valoreColoreTweening;

	public Color coloreDaRaggiungereFinale;

	public Color[] listaValoriColoriIniziali;

	public Color[] listaValoriColoriTweening;

	public Color[][] listaValoriColoriInizialiChildren;

	public Color[][] listaValoriColoriTweeningChildren;

	public ElementoGrafico elementoGrafico;

	public Material coloreMaterialeDaUsare;

	public string nomeProprietaColore;

	public ElementoGrafico[] listaElementiGraficiChildren;

	public AudioSource audioSource;

	public Action delayedCall;

	public bool nonCancellabile;

	public bool eliminaOnComplete;

	public float delay;

	public AnimationCurve curvaAnimazione;

	public bool usaUnscaledTimeScale;

	public Action eventoOnStart;

	public Action eventoOnComplete;

	public Action eventoOnUpdate;

	public Action<float> eventoOnUpdateFloat;

	public Action<Vector2> eventoOnUpdateVector2;

	public Action<Vector3> eventoOnUpdateVector3;

	public Action<Color> eventoOnUpdateColor;

	public Action eventoOnCancel;

	public bool runOnFixedUpdate;

	public bool cancellaTweenDelloStessoTipo;

	public bool localCoordinate;

	public bool isAdditivo;

	public bool ignoraSeIsTweening;

	public Tween.TipoTween tipoTweenDaControllare;

	public bool usaSharedMaterial;

	public bool agisceSuiChildren;

	/// <summary>
	/// Cached material list and its count, kept separately from the public material fields.
	/// </summary>
	private Material[] listaMaterialiSulRenderer;

	private Material[][] listaMaterialiSulRendererChildren;

	private int numeroMaterialiPresentiSulRenderer;

	/// <summary>
	/// Private running-state flags and timers, held apart from the public settings.
	/// </summary>
	private bool hasSetFrom;

	private float delayTrascorso;

	/// <summary>
	/// Public progress and lifecycle flags, readable from outside while the animation runs.
	/// </summary>
	public float percentualeProgresso;

	public bool prontoPerEssereEliminato;

	private float fixedDeltaTime;

	private float deltaTime;

	private bool eventoOnStartInvocato;

	/// <summary>
	/// Type named as it stands; its role is not shown in this class.
	/// </summary>
	private LorrariaTween lorrariaTween;

	private bool isChildren;

	public bool inizializzato;

	public bool inPausa;

	public bool completato;

	public string nome;

	/// <summary>
	/// What each step does with the value along the curve; the builders in LorrariaTween set it,
	/// most of them only in metodoInvocaParametro0, so that nothing moves before the start.
	/// </summary>
	public Tween.ModalitàUpdate modalitàUpdate;

	public Tween.MetodoDaAggiornareFisica metodoAggiornamentoFisica;

	public Rigidbody corpoRigido;

	public Renderer rendererColoreDaUsare;

	/// <summary>
	/// Called once at the start, after the delay; metodoInvocaParametro1 gets the value of each
	/// step (or only the last one after DoInfine), of the type modalitàUpdate gives.
	/// </summary>
	public Action metodoInvocaParametro0;

	public Action<dynamic> metodoInvocaParametro1;

	public Action<dynamic> metodoInvocaPerCiascunTween;

	/// <summary>
	/// The tween chained after this one: it is taken off the list and joins it when this one ends.
	/// </summary>
	private Tween tweenSuccessivo;

	private bool inversione;

	private bool inRitorno;

	private bool soloAllaFine;

	public Tween.Stato stato => completato ? Tween.Stato.Completato : Tween.Stato.InCorso;

	/// <summary>
	/// The curve's value at the progress reached: 0 at the start, the curve's end (1 for the
	/// default ones) once done.
	/// </summary>
	public float EaseValue => curvaAnimazione.Evaluate(percentualeProgresso);

	public Tween(GameObject gameObject, Rigidbody corpoRigido, float tempo, float delay = 0)
	{
		this.gameObject = gameObject;
		trDaMuovere = gameObject?.transform;
		this.corpoRigido = corpoRigido;
		this.tempo = tempo;
		this.delay = delay;
		tempoCreazione = Time.time;
		curvaAnimazione = LorrariaTween.Istanza.curvaAnimazioneSmooth;
		if (gameObject == null) return;
		elementoGrafico = new ElementoGrafico { gameObject = gameObject, componenti = new ElementoGrafico.Componenti() };
		elementoGrafico.AggiornaComponenti();
	}

	public Tween(Graphic graphic, Rigidbody corpoRigido, float tempo, float delay = 0) : this(graphic.gameObject, corpoRigido, tempo, delay) { }

	public Tween(SpriteRenderer spriteRenderer, Rigidbody corpoRigido, float tempo, float delay = 0) : this(spriteRenderer.gameObject, corpoRigido, tempo, delay) { }

	public Tween(TextMesh textMesh, Rigidbody corpoRigido, float tempo, float delay = 0) : this(textMesh.gameObject, corpoRigido, tempo, delay) { }

	public Tween(Renderer renderer, Rigidbody corpoRigido, float tempo, float delay = 0) : this(renderer.gameObject, corpoRigido, tempo, delay) { }

	/// <summary>
	/// A value from valoreIniziale to valoreDaRaggiungere along curva, not queued until
	/// linkToGameObject.
	/// </summary>
	public Tween(float valoreIniziale, float valoreDaRaggiungere, float tempo, AnimationCurve curva) : this((GameObject)null, null, tempo)
	{
		valoreFloatIniziale = valoreIniziale;
		valoreFloatDaRaggiungereFinale = valoreDaRaggiungere;
		curvaAnimazione = curva;
		modalitàUpdate = Tween.ModalitàUpdate.Metodo_Valore;
	}

	/// <summary>
	/// Kind of change the animation applies; selects which start, current and target fields are
	/// used.
	/// </summary>
	public enum TipoTween
	{
		/// <summary>
		/// First member, so a newly created Tween holds Default until a kind is assigned.
		/// </summary>
		Default,
		Muovi,
		Scala,
		Ruota,
		ValoreFloat,
		Alfa,
		DelayedCall,
		Punch,
		Colore,
		ValoreVector3,
		ValoreVector2,
		Salto,
		Audio,
		Tutti
	}

	public enum ModalitàUpdate
	{
		Nessuno,
		Metodo_Valore,
		Metodo_Valore_Vector3,
		Metodo_Valore_Vector2,
		Metodo_Valore_Quaternion,
		Metodo_Colore_Oggetto,
		Metodo_Colore_Renderer,
		Metodo_Colore_Material,
		Metodo_CurvaBezier,
		Metodo_DelayedCall,
		Metodo_DelayedCallFloat,
		Metodo_Patch_Tween,
		Metodo_Seguimento_Corpo_Rigido,
		Metodo_Impulso,
		Metodo_Forza
	}

	/// <summary>
	/// The loop in which the tween steps: LorrariaTween calls Aggiorna from both.
	/// </summary>
	public enum MetodoDaAggiornareFisica
	{
		Update,
		Fixed_Update
	}

	public enum Stato
	{
		InCorso,
		Completato
	}

	public void Nome(string nome) => this.nome = nome;

	/// <summary>
	/// metodoInvocaParametro1 is called once, at the end, instead of at every step.
	/// </summary>
	public void DoInfine() => soloAllaFine = true;

	public void AggiungiCoda() => LorrariaTween.Istanza.AggiungiTween(this);

	/// <summary>
	/// A null curva keeps the current one; a tempo given replaces the duration.
	/// </summary>
	public void ImpostaAnimazione(AnimationCurve curva, float? tempo = null)
	{
		if (curva != null) curvaAnimazione = curva;
		if (tempo != null) this.tempo = tempo.Value;
	}

	/// <summary>
	/// Once at its end, the tween goes back to its start along the same curve, in as much time.
	/// </summary>
	public void AggiungiInversione() => inversione = true;

	public void InvocaPrimaDelAvvio(Action metodo) => eventoOnStart += metodo;

	public void InvocaAlCompletamento(Action metodo) => eventoOnComplete += metodo;

	public void InvocaOgniVolta(Action<dynamic> metodo) => metodoInvocaPerCiascunTween += metodo;

	/// <summary>
	/// Appends tween at the end of this chain; it waits off the list until the one before it ends.
	/// </summary>
	public void Concatena(Tween tween)
	{
		LorrariaTween.Istanza.RimuoviTween(tween);
		if (tweenSuccessivo == null) tweenSuccessivo = tween;
		else tweenSuccessivo.Concatena(tween);
	}

	public void Pausa() => inPausa = true;

	public void Riprendi() => inPausa = false;

	/// <summary>
	/// Stops the tween where it is and takes it off the list; the tweens chained after it never
	/// start.
	/// </summary>
	public void Interrompi(bool invocaEventoOnCancel)
	{
		LorrariaTween.Istanza.RimuoviTween(this);
		if (invocaEventoOnCancel) eventoOnCancel?.Invoke();
	}

	public void Kill() => Interrompi(false);

	public float Actual() => valoreFloatTweening;

	public bool tipoTweenAttivo(Tween.TipoTween tipo) => !completato && (tipo == Tween.TipoTween.Tutti || tipo == tipoTween);

	/// <summary>
	/// Gives the value tween to gameObject, after ritardo: each value goes to the updater's
	/// OnUpdate, and OnDone follows the end.
	/// </summary>
	public UpdaterInputFloat linkToGameObject(GameObject gameObject, float ritardo)
	{
		UpdaterInputFloat updater = new UpdaterInputFloat();
		this.gameObject = gameObject;
		trDaMuovere = gameObject.transform;
		delay = ritardo;
		metodoInvocaParametro1 = (valore) => updater.OnUpdate?.Invoke(valore);
		InvocaAlCompletamento(() => updater.OnDone?.Invoke());
		AggiungiCoda();
		return updater;
	}

	/// <summary>
	/// One step, in the loop metodoAggiornamentoFisica names: after the delay the start callbacks
	/// run once, then the value along the curve for the time passed is set on the target.
	/// </summary>
	public void Aggiorna()
	{
		if (inPausa || completato || Time.inFixedTimeStep != (metodoAggiornamentoFisica == Tween.MetodoDaAggiornareFisica.Fixed_Update)) return;
		if ((delayTrascorso += Time.deltaTime) < delay) return;
		if (!eventoOnStartInvocato)
		{
			eventoOnStartInvocato = true;
			eventoOnStart?.Invoke();
			metodoInvocaParametro0?.Invoke();
			if (modalitàUpdate == Tween.ModalitàUpdate.Metodo_Colore_Renderer) coloreIniziale = rendererColoreDaUsare.material.color;
			if (modalitàUpdate == Tween.ModalitàUpdate.Metodo_Colore_Material) coloreIniziale = coloreMaterialeDaUsare.color;
		}

		percentualeProgresso = tempo > 0 ? Mathf.Min(percentualeProgresso + Time.deltaTime / tempo, 1) : 1;
		float t = curvaAnimazione.Evaluate(inRitorno ? 1 - percentualeProgresso : percentualeProgresso);
		dynamic valore = t;
		switch (modalitàUpdate)
		{
			case Tween.ModalitàUpdate.Metodo_Valore:
				valore = valoreFloatTweening = Mathf.LerpUnclamped(valoreFloatIniziale, valoreFloatDaRaggiungereFinale, t);
				break;
			case Tween.ModalitàUpdate.Metodo_Valore_Vector3:
				valore = valoreVector3Tweening = Vector3.LerpUnclamped(valoreVector3Iniziale, valoreVector3DaRaggiungereFinale, t);
				break;
			case Tween.ModalitàUpdate.Metodo_Valore_Vector2:
				valore = valoreVector2Tweening = Vector3.LerpUnclamped(valoreVector2Iniziale, valoreVector2DaRaggiungereFinale, t);
				break;
			case Tween.ModalitàUpdate.Metodo_Valore_Quaternion:
				valore = valoreQuaternioneTweening = Quaternion.LerpUnclamped(valoreQuaternionIniziale, valoreQuaternionDaRaggiungereFinale, t);
				break;
			case Tween.ModalitàUpdate.Metodo_Colore_Oggetto:
				valore = elementoGrafico.colore = valoreColoreTweening = Color.LerpUnclamped(coloreIniziale, coloreDaRaggiungereFinale, t);
				break;
			case Tween.ModalitàUpdate.Metodo_Colore_Renderer:
				valore = rendererColoreDaUsare.material.color = valoreColoreTweening = Color.LerpUnclamped(coloreIniziale, coloreDaRaggiungereFinale, t);
				break;
			case Tween.ModalitàUpdate.Metodo_Colore_Material:
				valore = coloreMaterialeDaUsare.color = valoreColoreTweening = Color.LerpUnclamped(coloreIniziale, coloreDaRaggiungereFinale, t);
				break;
			case Tween.ModalitàUpdate.Metodo_CurvaBezier:
				curvaBezierCorrente.Aggiorna();
				trDaMuovere.position = curvaBezierCorrente.GetPosizione(t);
				break;
		}
		if (soloAllaFine ? percentualeProgresso >= 1 : modalitàUpdate != Tween.ModalitàUpdate.Nessuno) metodoInvocaParametro1?.Invoke(valore);
		if (percentualeProgresso < 1) return;

		if (inversione && !inRitorno)
		{
			inRitorno = true;
			percentualeProgresso = 0;
			return;
		}
		completato = true;
		LorrariaTween.Istanza.RimuoviTween(this);
		eventoOnComplete?.Invoke();
		if (tweenSuccessivo != null) LorrariaTween.Istanza.AggiungiTween(tweenSuccessivo);
	}
}

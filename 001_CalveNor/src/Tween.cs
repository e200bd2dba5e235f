using System;
using UnityEngine;

/// <summary>
/// Per-animation record: most fields are public and set by the creator; which value fields matter
/// depends on tipoTween.
/// </summary>
public class Tween
{
	public int id;

	public Tween.TipoTween tipoTween;

	public GameObject gameObject;

	public Transform transform;

	public float tempo;

	public float tempoCreazione;

	public CurvaBezier curvaBezierMovimento;

	public bool muoviX;

	public bool muoviY;

	public bool muoviZ;

	public Vector3 valoreVector3Iniziale;

	public Vector3 valoreVector3Tweening;

	public Vector3 valoreVector3DaRaggiungere;

	public Vector2 valoreVector2Iniziale;

	public Vector2 valoreVector2Tweening;

	public Vector2 valoreVector2DaRaggiungere;

	public float valoreFloatIniziale;

	public float valoreFloatTweening;

	public float valoreFloatDaRaggiungere;

	/// <summary>
	/// Parallel arrays indexed per material or element; the Children variants add an outer index
	/// per child object.
	/// </summary>
	public float[] listaValoriFloatIniziali;

	public float[] listaValoriFloatTweening;

	public float[][] listaValoriFloatInizialiChildren;

	public float[][] listaValoriFloatTweeningChildren;

	public Quaternion valoreQuaternioneIniziale;

	public Quaternion valoreQuaternioneTweening;

	public Quaternion valoreQuaternioneDaRaggiungere;

	public Color valoreColoreIniziale;

	public Color valoreColoreTweening;

	public Color valoreColoreDaRaggiungere;

	public Color[] listaValoriColoriIniziali;

	public Color[] listaValoriColoriTweening;

	public Color[][] listaValoriColoriInizialiChildren;

	public Color[][] listaValoriColoriTweeningChildren;

	public ElementoGrafico elementoGrafico;

	public Material myMaterial;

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
		Audio
	}
}

using UnityEngine;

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
	/// Tween is used only as a field type here; no tween is created in this class.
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

	/// <summary>
	/// Empty override, so the base ControllerLivello Start is not run for this level.
	/// </summary>
	public override void Start()
	{
	}

	private void Update()
	{
	}

	public bool Punto(Giocatore giocatore)
	{
		// Always returns false, regardless of which player is passed.
		return default(bool);
	}

	public void CambiaTurno()
	{
	}

	private void TurnoCambiato()
	{
	}

	public void OnSwipeTiratore(Tocco tocco)
	{
	}

	private void Tira(Vector3 posizione)
	{
	}

	public void OnSwipePortiere(Tocco tocco)
	{
	}

	private void Tuffo(Vector3 posizione)
	{
	}

	public void TuffoFinito()
	{
	}

	public void AlzaBraccia()
	{
	}

	public void AbbassaBraccia()
	{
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

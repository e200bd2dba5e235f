using System.Collections;
using UnityEngine;

public class ControllerAstronavi : ControllerLivello
{
	public override void Start()
	{
	}

	public override void Inizializza()
	{
	}

	private void Update()
	{
	}

	public void CreaBucoNero()
	{
	}

	/// <summary>
	/// Because this returns null, it yields no iteration steps as it stands.
	/// </summary>
	private IEnumerator CreaBucoNeroCoroutine()
	{
		return null;
	}

	public void ScompariBucoNero()
	{
	}

	public void CreaStella()
	{
	}

	private IEnumerator CreaStellaCoroutine()
	{
		return null;
	}

	public void PrendiStella(Transform joystick, Giocatore giocatore)
	{
	}

	public ControllerAstronavi()
	{
	}

	[Header("Parametri")]
	public float sogliaBucoNero;

	public float tempoRimaneBucoNero;

	public float sogliaStella;

	/// <summary>
	/// The bounds are given by two corner transforms, top right and bottom left, so moving either
	/// one in the scene changes the play area.
	/// </summary>
	[Header("Limiti")]
	public Transform limiteAltoDx;

	public Transform limiteBassoSx;

	[Header("Oggetti")]
	public GameObject stella;

	public float velocitaEntrata;

	public float velocitaUscita;

	public Transform limiteBox1;

	public Transform limiteBox2;

	[Header("Riferimenti")]
	public Astronave astronaveBlu;

	public Astronave astronaveRosso;

	public Muovi movimentoAsteroide;

	public GameObject bucoNero;

	public AudioSource suonoBucoNero;

	public AudioClip suonoStella;

	public AudioClip suonoStellaCreata;

	private CircleCollider2D stellaCollider;

	private CircleCollider2D bucoNeroCollider;

	private bool isCreandoStella;

	private bool isCreandoBucoNero;

	private float timerBucoNero;

	private float timerStella;

	/// <summary>
	/// SerializeField lets the inspector edit these private flags while keeping them hidden from
	/// other scripts.
	/// </summary>
	[SerializeField]
	private bool inspector_bottone_17;

	[SerializeField]
	private bool inspector_bottone_172;

	[SerializeField]
	private bool inspector_bottone_1721;
}

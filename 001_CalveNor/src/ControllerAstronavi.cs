using System.Collections;
using UnityEngine;

public class ControllerAstronavi : ControllerLivello
{
	public override void Start()
	{
		base.Start();
	}

	/// <summary>
	/// The sky starts empty: the star comes after sogliaStella seconds, the black hole after
	/// sogliaBucoNero. Blue's ship flies by itself against the CPU, and its joystick goes.
	/// </summary>
	public override void Inizializza()
	{
		base.Inizializza();
		stellaCollider = stella.GetComponent<CircleCollider2D>();
		bucoNeroCollider = bucoNero.GetComponent<CircleCollider2D>();
		stella.SetActive(false);
		bucoNero.SetActive(false);
		timerStella = 0f;
		timerBucoNero = 0f;
		astronaveRosso.controller = this;
		astronaveBlu.controller = this;
		astronaveBlu.CPU = CPU;
		astronaveBlu.difficolta = difficoltaCalcolata;
		astronaveBlu.joystick.gameObject.SetActive(!CPU);
	}

	/// <summary>
	/// The star and the black hole come back on their timers once they are gone; a star that was
	/// taken and a black hole whose time is up shrink away at velocitaUscita first.
	/// </summary>
	private void Update()
	{
		if (!inizializzato || vinto)
			return;
		if (!isCreandoStella)
		{
			if (stella.activeSelf && !stellaCollider.enabled)
				Rimpicciolisci(stella);
			else if (!stella.activeSelf && (timerStella += Time.deltaTime) >= sogliaStella)
				CreaStella();
		}
		if (!isCreandoBucoNero)
		{
			if (bucoNero.activeSelf && !bucoNeroCollider.enabled)
				Rimpicciolisci(bucoNero);
			else if (!bucoNero.activeSelf && (timerBucoNero += Time.deltaTime) >= sogliaBucoNero)
				CreaBucoNero();
		}
	}

	private void Rimpicciolisci(GameObject oggetto)
	{
		float scala = Mathf.MoveTowards(oggetto.transform.localScale.x, 0f, velocitaUscita * Time.deltaTime);
		oggetto.transform.localScale = Vector3.one * scala;
		if (scala <= 0f)
			oggetto.SetActive(false);
	}

	public void CreaBucoNero()
	{
		if (!isCreandoBucoNero)
			StartCoroutine(CreaBucoNeroCoroutine());
	}

	/// <summary>
	/// The black hole grows at a random point of the box between limiteBox1 and limiteBox2, pulls
	/// the ships for tempoRimaneBucoNero seconds, then goes.
	/// </summary>
	private IEnumerator CreaBucoNeroCoroutine()
	{
		isCreandoBucoNero = true;
		timerBucoNero = 0f;
		bucoNero.transform.position = new Vector3(Random.Range(limiteBox1.position.x, limiteBox2.position.x), Random.Range(limiteBox1.position.y, limiteBox2.position.y), bucoNero.transform.position.z);
		bucoNero.transform.localScale = Vector3.zero;
		bucoNeroCollider.enabled = true;
		bucoNero.SetActive(true);
		suonoBucoNero.Play();
		yield return Ingrandisci(bucoNero);
		yield return new WaitForSeconds(tempoRimaneBucoNero);
		ScompariBucoNero();
		isCreandoBucoNero = false;
	}

	/// <summary>
	/// The black hole stops pulling at once; Update shrinks it away.
	/// </summary>
	public void ScompariBucoNero()
	{
		bucoNeroCollider.enabled = false;
		suonoBucoNero.Stop();
		timerBucoNero = 0f;
	}

	public void CreaStella()
	{
		if (!isCreandoStella)
			StartCoroutine(CreaStellaCoroutine());
	}

	/// <summary>
	/// The star grows at a random point within the corner limits, all of it on the screen, and can
	/// be taken once it is whole.
	/// </summary>
	private IEnumerator CreaStellaCoroutine()
	{
		isCreandoStella = true;
		timerStella = 0f;
		stellaCollider.enabled = false;
		float raggio = stellaCollider.radius;
		stella.transform.position = new Vector3(Random.Range(limiteBassoSx.position.x + raggio, limiteAltoDx.position.x - raggio), Random.Range(limiteBassoSx.position.y + raggio, limiteAltoDx.position.y - raggio), stella.transform.position.z);
		stella.transform.localScale = Vector3.zero;
		stella.SetActive(true);
		suonoStellaCreata.Play();
		yield return Ingrandisci(stella);
		stellaCollider.enabled = true;
		isCreandoStella = false;
	}

	private IEnumerator Ingrandisci(GameObject oggetto)
	{
		float scala = 0f;
		while (scala < 1f)
		{
			yield return null;
			scala = Mathf.MoveTowards(scala, 1f, velocitaEntrata * Time.deltaTime);
			oggetto.transform.localScale = Vector3.one * scala;
		}
	}

	/// <summary>
	/// The ship that touched the whole star scores; the star shrinks away and the next one comes
	/// after sogliaStella. The CPU's ship follows the difficulty that the score gives.
	/// </summary>
	public void PrendiStella(Transform joystick, Giocatore giocatore)
	{
		if (vinto || !stellaCollider.enabled)
			return;
		stellaCollider.enabled = false;
		timerStella = 0f;
		suonoStella.Play();
		AumentaPunteggioGiocatore(giocatore);
		astronaveBlu.difficolta = difficoltaCalcolata;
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

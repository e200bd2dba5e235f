using TMPro;
using UnityEngine;

public class ControllerCalcio : ControllerLivello
{
	// Fields
	public Transform palla;
	public TextMeshPro scrittaSecondi;
	public SquadraCalcio[] squadre;
	public AudioClip suonoFischio;
	public AudioClip suonoOvazione;
	public AudioClip suonoTriploFischio;
	private bool isScoringGoal;
	private Rigidbody2D pallaRigid;
	/// <summary>
	/// Public and editable in the Inspector, while timerMatch below is private, so the two values
	/// are set in different places.
	/// </summary>
	public int tempoMatch;
	private int timerMatch;
	private float timerAggiornamento;
	private bool matchInCorso;

	// Methods

	public override void Start() { }

	public override void Inizializza() { }

	public void Goal(Giocatore giocatore) { }

	private void FermaPalla() { }

	private void AttivaPalla() { }

	private void Update() { }

	public void Vittoria() { }
}

public class GiocatoreCalcio : MonoBehaviour
{
	// Fields
	[HideInInspector]
	public float modificatorePotenzaGiocatore;
	public GiocatoreCalcio.Ruolo ruolo;
	public Giocatore giocatore;
	private Rigidbody2D myRigid;
	public SquadraCalcio squadra;
	public float velocitaCorsa;
	public float lerpRotazione;
	public float velocitaMassima;
	public float potenzaSpallata;
	/// <summary>
	/// Private yet serialized so it shows in the Inspector; ReadOnly marks it as a value to watch
	/// rather than edit.
	/// </summary>
	[ReadOnly]
	[SerializeField]
	private float velocitaAttuale;
	public Transform ombra;
	public Transform mesh;
	public Animation animazione;
	public AnimationClip animazioneIdle;
	public AnimationClip animazioneCorsa;
	public float velocitaAnimazioneCorsa;
	/// <summary>
	/// Each player has one colour field per side, so every player holds both colours.
	/// </summary>
	public Color coloreRosso;
	public Color coloreBlu;
	public SpriteRenderer maglietta;
	public SpriteRenderer scarpaDX;
	public SpriteRenderer scarpaSX;
	private Vector2 direzione;
	private bool isRunning;
	private Vector3 posizioneIniziale;
	private string nomeAnimazione;
	private Box areaPortiere;
	private string nomeAnimazioneCorsa;

	// Methods

	private void Start() { }

	private void Update() { }

	public void Corri(Vector2 direzione) { }

	private void FixedUpdate() { }

	public void Fermati() { }

	private void OnTriggerEnter2D(Collider2D collider) { }

	private void CambiaMagliette() { }

	/// <summary>
	/// Unity calls this in the editor whenever an Inspector value changes, not at runtime in a
	/// build.
	/// </summary>
	private void OnValidate() { }

	public void Resetta() { }

	/// <summary>
	/// Unity stores enum fields as their integer, so renumbering or reordering these values changes
	/// the role of every player already set in a scene or prefab.
	/// </summary>
	public enum Ruolo
	{
		Attaccante = 0,
		Difensore = 1,
		Portiere = 2
	}
}

public class PalloneCalcio : MonoBehaviour
{
	// Fields
	public ControllerCalcio controller;
	private Rigidbody2D myRigid;
	public float potenzaRimbalzo;
	public float potenzaCalcio;
	public float velocitaRotazione;
	public Transform mesh;
	public Transform ombra;
	public AudioClip[] suonoImpatto;
	public AudioClip suonoPalo;

	// Methods

	private void Start() { }

	private void Update() { }

	private void OnCollisionEnter2D(Collision2D collisione) { }

	private void OnTriggerEnter2D(Collider2D collider) { }
}

public class SquadraCalcio : MonoBehaviour
{
	// Fields
	public ControllerCalcio controller;
	public Giocatore giocatore;
	public GiocatoreCalcio[] giocatoriSquadra;
	private float[] modificatoriGiocatori;

	// Methods

	public void Start() { }

	public void JoystickOnKeep(Vector2 direzione) { }

	public void JoystickOnRelease() { }

	private void Update() { }

	public void ResettaGiocatori() { }
}

using System.Collections;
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

	public override void Start()
	{
		pallaRigid = palla.GetComponent<Rigidbody2D>();
		base.Start();
	}

	/// <summary>
	/// The clock starts from tempoMatch and the whistle starts the match.
	/// </summary>
	public override void Inizializza()
	{
		base.Inizializza();
		timerMatch = tempoMatch;
		timerAggiornamento = 0;
		scrittaSecondi.text = timerMatch.ToString();
		matchInCorso = true;
		AttivaPalla();
		suonoFischio.Play();
	}

	/// <summary>
	/// A goal for that team: the whistle and the crowd, the ball stops, and a second later the ball
	/// and the players go back for the kick-off. The clock, not punteggioPerVincere, ends the match.
	/// </summary>
	public void Goal(Giocatore giocatore)
	{
		if (isScoringGoal || !matchInCorso)
			return;
		isScoringGoal = true;
		AumentaPunteggioGiocatore(giocatore, chiamaCallbackVittoriaAutomatica: false);
		suonoFischio.Play();
		suonoOvazione.Play();
		FermaPalla();
		StartCoroutine(CalcioDInizio());

		IEnumerator CalcioDInizio()
		{
			yield return new WaitForSeconds(1);
			palla.position = Vector3.zero;
			foreach (SquadraCalcio squadra in squadre)
				squadra.ResettaGiocatori();
			isScoringGoal = false;
			if (matchInCorso)
				AttivaPalla();
		}
	}

	private void FermaPalla()
	{
		pallaRigid.velocity = Vector2.zero;
		pallaRigid.isKinematic = true;
	}

	private void AttivaPalla()
	{
		pallaRigid.velocity = Vector2.zero;
		pallaRigid.isKinematic = false;
	}

	/// <summary>
	/// The clock counts the match's seconds down; at zero the match ends.
	/// </summary>
	private void Update()
	{
		if (!matchInCorso)
			return;
		timerAggiornamento += Time.deltaTime;
		if (timerAggiornamento < 1)
			return;
		timerAggiornamento -= 1;
		timerMatch--;
		scrittaSecondi.text = timerMatch.ToString();
		if (timerMatch <= 0)
			Vittoria();
	}

	/// <summary>
	/// Full time: the ball and the players stop, and the team ahead wins; level scores end the
	/// match with no winner (Nessuno).
	/// </summary>
	public void Vittoria()
	{
		matchInCorso = false;
		FermaPalla();
		foreach (SquadraCalcio squadra in squadre)
			squadra.JoystickOnRelease();
		suonoTriploFischio.Play();
		Vittoria(GetGiocatoreConPunteggioMaggiore());
	}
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

	/// <summary>
	/// A keeper keeps to the area of its team's object.
	/// </summary>
	private void Start()
	{
		myRigid = GetComponent<Rigidbody2D>();
		posizioneIniziale = transform.position;
		nomeAnimazioneCorsa = animazioneCorsa.name;
		if (ruolo == Ruolo.Portiere)
			areaPortiere = squadra.GetComponentInChildren<Box>();
		CambiaMagliette();
	}

	/// <summary>
	/// Running, the run plays the faster the faster the player goes, and the mesh turns towards
	/// where it runs; standing, the idle plays.
	/// </summary>
	private void Update()
	{
		velocitaAttuale = myRigid.velocity.magnitude;
		string animazioneVoluta = isRunning ? nomeAnimazioneCorsa : animazioneIdle.name;
		if (animazioneVoluta != nomeAnimazione)
		{
			nomeAnimazione = animazioneVoluta;
			animazione.Play(nomeAnimazione);
		}
		if (!isRunning)
			return;
		animazione[nomeAnimazioneCorsa].speed = velocitaAttuale * velocitaAnimazioneCorsa;
		float angolo = Mathf.Atan2(direzione.y, direzione.x) * Mathf.Rad2Deg - 90;
		mesh.rotation = Quaternion.Slerp(mesh.rotation, Quaternion.Euler(0, 0, angolo), lerpRotazione * Time.deltaTime);
	}

	/// <summary>
	/// No direction stops the player.
	/// </summary>
	public void Corri(Vector2 direzione)
	{
		this.direzione = direzione;
		isRunning = direzione != Vector2.zero;
	}

	/// <summary>
	/// Running pushes the player its way up to its top speed, both scaled by its modifier; the
	/// body's drag stops it.
	/// </summary>
	private void FixedUpdate()
	{
		if (isRunning)
		{
			myRigid.AddForce(direzione * velocitaCorsa * modificatorePotenzaGiocatore);
			myRigid.velocity = Vector2.ClampMagnitude(myRigid.velocity, velocitaMassima * modificatorePotenzaGiocatore);
		}
		if (areaPortiere != null)
			myRigid.position = areaPortiere.Clampa(myRigid.position);
	}

	public void Fermati()
	{
		direzione = Vector2.zero;
		isRunning = false;
	}

	/// <summary>
	/// A running player that reaches the ball (it comes within the player's trigger) shoulders it
	/// on: half the way it runs, half away from where it touches.
	/// </summary>
	private void OnTriggerEnter2D(Collider2D collider)
	{
		if (!isRunning || collider.GetComponent<PalloneCalcio>() == null)
			return;
		Vector2 verso = (((Vector2)(collider.transform.position - transform.position)).normalized + direzione.normalized).normalized;
		collider.attachedRigidbody.AddForce(verso * potenzaSpallata * modificatorePotenzaGiocatore, ForceMode2D.Impulse);
	}

	/// <summary>
	/// The shirt and the shoes in the team's colour.
	/// </summary>
	private void CambiaMagliette()
	{
		Color colore = giocatore == Giocatore.ROSSO ? coloreRosso : coloreBlu;
		maglietta.color = colore;
		scarpaDX.color = colore;
		scarpaSX.color = colore;
	}

	/// <summary>
	/// Unity calls this in the editor whenever an Inspector value changes, not at runtime in a
	/// build.
	/// </summary>
	private void OnValidate() { }

	public void Resetta()
	{
		Fermati();
		myRigid.velocity = Vector2.zero;
		transform.position = posizioneIniziale;
	}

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

	private void Start()
	{
		myRigid = GetComponent<Rigidbody2D>();
	}

	/// <summary>
	/// The mesh spins with the ball's speed.
	/// </summary>
	private void Update()
	{
		mesh.Rotate(0, 0, -myRigid.velocity.magnitude * velocitaRotazione * Time.deltaTime);
	}

	/// <summary>
	/// A player's body kicks the ball on (potenzaCalcio); off anything else it bounces back at
	/// potenzaRimbalzo times the speed it came in with. Each hit sounds, a post with its own sound.
	/// </summary>
	private void OnCollisionEnter2D(Collision2D collisione)
	{
		Vector2 normale = collisione.contacts[0].normal;
		GiocatoreCalcio giocatore = collisione.gameObject.GetComponent<GiocatoreCalcio>();
		if (giocatore != null)
			myRigid.AddForce(normale * potenzaCalcio * giocatore.modificatorePotenzaGiocatore, ForceMode2D.Impulse);
		else
			myRigid.velocity += normale * Mathf.Abs(Vector2.Dot(collisione.relativeVelocity, normale)) * potenzaRimbalzo;
		if (collisione.gameObject.CompareTag("Palo"))
			suonoPalo.Play();
		else
			suonoImpatto.Play();
	}

	/// <summary>
	/// A goal (tagged Porta, under the team that defends it) scores for the other team.
	/// </summary>
	private void OnTriggerEnter2D(Collider2D collider)
	{
		if (collider.CompareTag("Porta"))
			controller.Goal(collider.GetComponentInParent<SquadraCalcio>().giocatore.Inverso());
	}
}

public class SquadraCalcio : MonoBehaviour
{
	// Fields
	public ControllerCalcio controller;
	public Giocatore giocatore;
	public GiocatoreCalcio[] giocatoriSquadra;
	private float[] modificatoriGiocatori;

	// Methods

	/// <summary>
	/// Each player's share of the CPU's pace, by its role, so that its players do not run as one
	/// (the attackers the fastest, the keeper the slowest); a player's team runs at full pace.
	/// </summary>
	public void Start()
	{
		modificatoriGiocatori = new float[giocatoriSquadra.Length];
		for (int i = 0; i < giocatoriSquadra.Length; i++)
		{
			modificatoriGiocatori[i] = 1 - 0.1f * (int)giocatoriSquadra[i].ruolo;
			giocatoriSquadra[i].modificatorePotenzaGiocatore = 1;
		}
	}

	/// <summary>
	/// Every player of the team runs the way the joystick points; a stick let go outside its dead
	/// zone keeps with no direction, which stops them. The CPU's team takes no joystick.
	/// </summary>
	public void JoystickOnKeep(Vector2 direzione)
	{
		if (controller.vinto || (controller.CPU && giocatore == Giocatore.BLU))
			return;
		foreach (GiocatoreCalcio giocatoreSquadra in giocatoriSquadra)
			giocatoreSquadra.Corri(direzione);
	}

	public void JoystickOnRelease()
	{
		foreach (GiocatoreCalcio giocatoreSquadra in giocatoriSquadra)
			giocatoreSquadra.Fermati();
	}

	/// <summary>
	/// The CPU plays blue: its players run for the ball, the harder the game the faster, and back
	/// off once they are at it, so that they come and shoulder it again. They take it from behind,
	/// on its line to red's goal (the middle of red's keeper's area), so that they push it that way,
	/// going round it on the side of the pitch's middle when they are in front of it. The keeper
	/// follows the ball across its area. They stop when the match ends.
	/// </summary>
	private void Update()
	{
		if (!controller.CPU || giocatore != Giocatore.BLU || !controller.inizializzato)
			return;
		Vector2 palla = controller.palla.position;
		Vector2 versoPorta = ((Vector2)controller.squadre[0].GetComponentInChildren<Box>().centro - palla).normalized;
		// Across the ball's line to the goal, towards the pitch's middle.
		Vector2 fianco = new Vector2(-versoPorta.y, versoPorta.x);
		if (Vector2.Dot(palla, fianco) > 0)
			fianco = -fianco;
		for (int i = 0; i < giocatoriSquadra.Length; i++)
		{
			GiocatoreCalcio giocatoreSquadra = giocatoriSquadra[i];
			giocatoreSquadra.modificatorePotenzaGiocatore = modificatoriGiocatori[i] * controller.difficoltaCalcolata;
			Vector2 posizione = giocatoreSquadra.transform.position;
			bool siAllontana = Vector2.Dot(giocatoreSquadra.GetComponent<Rigidbody2D>().velocity, posizione - palla) > 0;
			Vector2 obiettivo = palla;
			if (giocatoreSquadra.ruolo == GiocatoreCalcio.Ruolo.Portiere)
				obiettivo = new Vector2(palla.x, posizione.y);
			// At the ball without having shouldered it (pressed against it): away from it, up to 1 off.
			else if (Vector2.Distance(posizione, palla) < (siAllontana ? 1 : 0.6f))
				obiettivo = posizione + (posizione - palla);
			else if (Vector2.Dot(posizione - palla, versoPorta) > -0.3f)
				obiettivo = palla + (fianco - versoPorta) * 0.8f;
			Vector2 verso = obiettivo - posizione;
			if (controller.vinto || verso.magnitude < 0.05f)
				giocatoreSquadra.Fermati();
			else
				giocatoreSquadra.Corri(verso.normalized);
		}
	}

	public void ResettaGiocatori()
	{
		foreach (GiocatoreCalcio giocatoreSquadra in giocatoriSquadra)
			giocatoreSquadra.Resetta();
	}
}

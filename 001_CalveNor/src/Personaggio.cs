using System.Collections;
using UnityEngine;

public class Personaggio : MonoBehaviour
{
	/// <summary>
	/// It runs with its own body or its parent's, from where that starts, in its player's colour;
	/// blue is the CPU's when the CPU plays.
	/// </summary>
	private void Start()
	{
		myRigid = GetComponentInParent<Rigidbody2D>();
		posizioneIniziale = myRigid.transform.position;
		velocitaIniziale = velocitaCorsa;
		lerpRotazioneIniziale = lerpRotazione;
		nomeAnimazioneCorsa = animazioneCorsa.name;
		nomeAnimazioneIdle = animazioneIdle.name;
		isCPU = Controller.Instance.CPU && giocatore == Giocatore.BLU;
		canTap = true;
		Colora();
	}

	/// <summary>
	/// The player's joystick gives the way to run; let go, the character stops.
	/// </summary>
	public void ImpostaDirezione()
	{
		PersonaggioPlayer player = GetComponent<PersonaggioPlayer>();
		Corri(player != null ? player.joystick.direzione : Vector2.zero);
	}

	/// <summary>
	/// A player's character takes its way from the joystick, the CPU's from what drives it (Corri);
	/// the mesh turns to where it runs, and the steps sound the louder the faster it goes.
	/// </summary>
	private void Update()
	{
		if (!isCPU && canTap)
		{
			ImpostaDirezione();
		}
		if (isRunning)
		{
			mesh.rotation = Quaternion.Lerp(mesh.rotation, Quaternion.Euler(0f, 0f, Vector2.SignedAngle(Vector2.right, direzione)), lerpRotazione * Time.deltaTime);
		}
		if (passiRumorosi)
		{
			suonoPassi.volume = volumePassiMassimo * Mathf.Clamp01(velocitaAttuale / velocitaMassima);
		}
	}

	/// <summary>
	/// Runs that way (a joystick's length, up to 1); no way stops it.
	/// </summary>
	public void Corri(Vector2 direzione)
	{
		if (direzione == Vector2.zero)
		{
			Fermati();
			return;
		}
		this.direzione = direzione;
		if (isRunning)
		{
			return;
		}
		isRunning = true;
		animazione.Play(nomeAnimazioneCorsa);
		animazione[nomeAnimazioneCorsa].speed = velocitaAnimazioneCorsa;
		if (passiRumorosi)
		{
			suonoPassi.Play();
		}
	}

	/// <summary>
	/// Running pushes the body at velocitaCorsa a second squared, its drag holding it back, and no
	/// faster than velocitaMassima: both times modificatoreVelocita.
	/// </summary>
	private void FixedUpdate()
	{
		if (isRunning)
		{
			myRigid.AddForce(direzione * velocitaCorsa * modificatoreVelocita * myRigid.mass);
		}
		myRigid.velocity = Vector2.ClampMagnitude(myRigid.velocity, velocitaMassima * modificatoreVelocita);
		velocitaAttuale = myRigid.velocity.magnitude;
	}

	/// <summary>
	/// Stops running, and slows down by its drag.
	/// </summary>
	public void Fermati()
	{
		direzione = Vector2.zero;
		if (!isRunning)
		{
			return;
		}
		isRunning = false;
		animazione.Play(nomeAnimazioneIdle);
		if (passiRumorosi)
		{
			suonoPassi.Stop();
		}
	}

	/// <summary>
	/// Stops at once and takes no more input until Resetta.
	/// </summary>
	public void Blocca()
	{
		Fermati();
		myRigid.velocity = Vector2.zero;
		canTap = false;
	}

	/// <summary>
	/// A push: that much speed more, for a body of mass 1.
	/// </summary>
	public void Sposta(Vector3 direzione)
	{
		myRigid.AddForce(direzione, ForceMode2D.Impulse);
	}

	/// <summary>
	/// In King Yard the mud takes away the energy drink's speed; the energy drink washes the mud off
	/// and speeds up; the lawnmower cuts the grass and knocks back. Running into another character
	/// shoulders it away, which in King Yard also knocks its player back.
	/// </summary>
	private void OnTriggerEnter2D(Collider2D collider)
	{
		GiocatoreKingYard giocatoreKingYard = GetComponentInParent<GiocatoreKingYard>();
		PowerUpYard powerUp = collider.GetComponent<PowerUpYard>();
		if (powerUp != null && giocatoreKingYard != null && !controller.partitaFinita)
		{
			switch (powerUp.tipoPowerUp)
			{
			case PowerUpYard.TipoPowerUp.Fango:
				giocatoreKingYard.Infangati();
				break;
			case PowerUpYard.TipoPowerUp.EnergyDrink:
				giocatoreKingYard.Sfangati();
				giocatoreKingYard.Velocizzati();
				controller.PrendiEnergyDrink();
				break;
			case PowerUpYard.TipoPowerUp.Tagliaerba:
				controller.Tagliaerba();
				giocatoreKingYard.PrendiDanno((transform.position - collider.transform.position).normalized * giocatoreKingYard.potenzaDannoTagliaErba);
				break;
			}
		}
		Personaggio altro = collider.GetComponent<Personaggio>();
		if (altro != null && altro != this && isRunning && Vector2.Dot(direzione, altro.transform.position - transform.position) > 0f)
		{
			Vector2 verso = (altro.transform.position - transform.position).normalized;
			altro.Sposta(verso * potenzaSpallata);
			GiocatoreKingYard altroKingYard = altro.GetComponentInParent<GiocatoreKingYard>();
			if (altroKingYard != null && giocatoreKingYard != null)
			{
				altroKingYard.PrendiDanno(verso * giocatoreKingYard.potenzaDannoGiocatore);
			}
		}
	}

	/// <summary>
	/// Its parts take its player's colour.
	/// </summary>
	public void Colora()
	{
		foreach (SpriteRenderer parte in partiDaColorare)
		{
			parte.color = giocatore == Giocatore.ROSSO ? coloreRosso : coloreBlu;
		}
	}

	private void OnValidate()
	{
	}

	/// <summary>
	/// Back where it started, still, and taking input again.
	/// </summary>
	public void Resetta()
	{
		Fermati();
		myRigid.velocity = Vector2.zero;
		myRigid.transform.position = posizioneIniziale;
		canTap = true;
	}

	[Header("Personaggio")]
	public Giocatore giocatore;

	public float modificatoreVelocita;

	public float velocitaCorsa;

	public float lerpRotazione;

	public float velocitaMassima;

	public float potenzaSpallata;

	public bool passiRumorosi;

	/// <summary>
	/// The attribute names the bool field by string, so renaming passiRumorosi without updating
	/// this text breaks the link.
	/// </summary>
	[EnableIf("passiRumorosi")]
	public float volumePassiMassimo;

	/// <summary>
	/// Shown read-only in the inspector so runtime state can be watched without being edited there.
	/// </summary>
	[SerializeField]
	[ReadOnly]
	private float velocitaAttuale;

	[SerializeField]
	[ReadOnly]
	private bool isRunning;

	[SerializeField]
	[ReadOnly]
	public bool canTap;

	[Header("Prefab")]
	public Transform ombra;

	private Rigidbody2D myRigid;

	[EnableIf("passiRumorosi")]
	public AudioSource suonoPassi;

	[Header("Animazione")]
	public Transform mesh;

	public Animation animazione;

	public AnimationClip animazioneIdle;

	public AnimationClip animazioneCorsa;

	public float velocitaAnimazioneCorsa;

	[Header("Colori")]
	public Color coloreRosso;

	public Color coloreBlu;

	public SpriteRenderer[] partiDaColorare;

	private Vector2 direzione;

	private Vector3 posizioneIniziale;

	private string nomeAnimazioneCorsa;

	private string nomeAnimazioneIdle;

	[Header("King Yard")]
	public Transform occhi;

	public Transform testa;

	[ReadOnly]
	public bool isCPU;

	[ReadOnly]
	public bool isGiravolta;

	public float propertytempoGiravolta;

	private float lerpRotazioneIniziale;

	/// <summary>The game's controller, which its player on the parent holds.</summary>
	public ControllerKingYard controller => GetComponentInParent<GiocatoreKingYard>().controller;

	/// <summary>The running speed (velocitaCorsa).</summary>
	public float velocita { get => velocitaCorsa; set => velocitaCorsa = value; }

	/// <summary>The running speed it started with.</summary>
	public float velocitaIniziale { get; private set; }

	/// <summary>
	/// Its player's sweat on or off: the particles of the GiocatoreKingYard on the parent.
	/// </summary>
	public void SetParticelleSudore(bool attive)
	{
		ParticleSystem particelle = GetComponentInParent<GiocatoreKingYard>().particelleSudore;
		if (attive)
		{
			particelle.Play();
		}
		else
		{
			particelle.Stop();
		}
	}

	/// <summary>
	/// Agile, it turns twice as fast as it started.
	/// </summary>
	public void SetPersonaggioAgile()
	{
		lerpRotazione = lerpRotazioneIniziale * 2f;
	}

	public void TornaAgilitaIniziale()
	{
		lerpRotazione = lerpRotazioneIniziale;
	}

	/// <summary>
	/// A spin takes that time for the seconds given, then the time it took before.
	/// </summary>
	public void SetPropertyTempoGiravolta(float tempo, float durata)
	{
		StartCoroutine(TempoGiravolta());
		IEnumerator TempoGiravolta()
		{
			float tempoPrima = propertytempoGiravolta;
			propertytempoGiravolta = tempo;
			yield return new WaitForSeconds(durata);
			propertytempoGiravolta = tempoPrima;
		}
	}

	/// <summary>
	/// Unity stores enum fields by their integer value, so inserting or reordering members changes
	/// what saved scenes and prefabs load.
	/// </summary>
	public enum Ruolo
	{
		Attaccante,
		Difensore,
		Portiere
	}
}

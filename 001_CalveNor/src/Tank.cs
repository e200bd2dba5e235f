using UnityEngine;

public class Tank : MonoBehaviour
{
	private void Start()
	{
	}

	public void Inizializza()
	{
	}

	public void AzzeraScalaProiettili()
	{
	}

	private void Update()
	{
	}

	public Transform ProiettileNelleVicinanze()
	{
		return null;
	}

	private void SetScia(bool valore)
	{
	}

	private void FixedUpdate()
	{
	}

	public void OnPress()
	{
	}

	public void OnRelease()
	{
	}

	public void OnKeep()
	{
	}

	public void Spara()
	{
	}

	private void AnimazioneSparo()
	{
	}

	public void Guida()
	{
	}

	private void OnTriggerEnter2D(Collider2D collider)
	{
	}

	private void OnCollisionEnter2D(Collision2D collisione)
	{
	}

	private void Colpito()
	{
	}

	private void OnTriggerExit2D(Collider2D collider)
	{
	}

	public void Blocca()
	{
	}

	public Rigidbody2D myRigid;

	public Transform myTransform;

	public Joystick joystick;

	public Joystick joystickSparo;

	/// <summary>
	/// Starting value for vita. The header says it must not be changed during play.
	/// </summary>
	[Header("Lo stato del serbatoio. Non modificabile in fase di gioco.")]
	public int vitaIniziale;

	/// <summary>
	/// Read-only in the Inspector, so it can be watched but not edited there.
	/// </summary>
	[ReadOnly]
	public int vita;

	/// <summary>
	/// When true, the CPU drives this tank instead of the joysticks.
	/// </summary>
	[Header("Se attivo, questo carrarmato sarà controllato dalla CPU")]
	public bool CPU;

	/// <summary>
	/// Pool of the opponent's projectiles, which CPU dodging can check against
	/// sogliaSchivataProiettile.
	/// </summary>
	public PoolSystem poolSystemProiettiliAvversari;

	public float sogliaSchivataProiettile;

	public Rigidbody2D nemico;

	[Space(20f)]
	public Giocatore giocatore;

	public float accelerazione;

	public float velocitaMassima;

	public float potenzaSterzo;

	public float potenzaGirataTorretta;

	public float sogliaEmissioneScia;

	public float modificatoreVolumeMotore;

	public float lerpVolumeMotore;

	public float sogliaSparo;

	public Color coloreFumoNero;

	public Color coloreFumoBianco;

	/// <summary>
	/// Read-only in the Inspector. It selects between the motore and motoreSterrato engine sources.
	/// </summary>
	[ReadOnly]
	public bool sterrato;

	[ReadOnly]
	public int ultimoCheckPointToccato;

	[ReadOnly]
	public int ultimoWaypointToccato;

	public int waypointDaRaggiungere;

	[Header("Audio resources")]
	public AudioClip suonoSparo;

	public AudioClip suonoColpito;

	public PoolSystem poolProiettili;

	public ControllerTank controllerTank;

	public TrailRenderer sciaDx;

	public TrailRenderer sciaSx;

	public Transform baseCarro;

	public Transform torretta;

	public Transform torrettaMesh;

	public Transform canna;

	public AudioSource motore;

	public AudioSource motoreSterrato;

	public Transform posizioneDaDoveEsconoColpi;

	public Transform direzione;

	public ParticleSystem fumo;

	private float oldAngolo;

	private float deltaTime;

	private bool isShooting;

	private Transform proiettilePiuVicino;

	/// <summary>
	/// Particle modules are structs that wrap the system, so they can be cached once and assigned
	/// through.
	/// </summary>
	private ParticleSystem.EmissionModule moduloEmissioneFumo;

	private ParticleSystem.MainModule moduloMainFumo;

	private float timerSparo;
}

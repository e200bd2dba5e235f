using UnityEngine;

public class Tank : MonoBehaviour
{
	/// <summary>
	/// The smoke's modules are taken once, then the tank is set up.
	/// </summary>
	private void Start()
	{
		this.moduloEmissioneFumo = this.fumo.emission;
		this.moduloMainFumo = this.fumo.main;
		this.Inizializza();
	}

	/// <summary>
	/// Full life and thin white smoke, both engines running silent, the turret aimed where it points,
	/// the gun loaded. The blue tank
	/// is the CPU's in a game against the CPU, and its joysticks go. The pool's shells are shrunk once
	/// it is filled.
	/// </summary>
	public void Inizializza()
	{
		this.vita = this.vitaIniziale;
		this.moduloMainFumo.startColor = this.coloreFumoBianco;
		this.moduloEmissioneFumo.rateOverTime = 0f;
		this.fumo.Play();
		this.motore.volume = 0f;
		this.motore.Play();
		this.motoreSterrato.volume = 0f;
		this.motoreSterrato.Play();
		this.oldAngolo = this.torretta.eulerAngles.z;
		this.timerSparo = this.sogliaSparo;
		this.isShooting = false;
		this.direzione.gameObject.SetActive(false);
		this.SetScia(false);
		this.CPU = this.giocatore == Giocatore.BLU && Controller.Instance.CPU;
		if (this.CPU)
		{
			this.joystick.gameObject.SetActive(false);
			this.joystickSparo.gameObject.SetActive(false);
			this.ragiona = true;
		}
		if (this.poolProiettili.inizializzato)
		{
			this.AzzeraScalaProiettili();
		}
		else
		{
			this.poolProiettili.callbackInizializzazione.AddListener(this.AzzeraScalaProiettili);
		}
	}

	/// <summary>
	/// The pool's shells shrink to nothing, so that a shell fired grows from there to its size.
	/// </summary>
	public void AzzeraScalaProiettili()
	{
		foreach (GameObject proiettile in this.poolProiettili.oggettiPool)
		{
			if (proiettile != null)
			{
				LeanTween.cancel(proiettile);
				proiettile.transform.localScale = Vector3.zero;
			}
		}
	}

	/// <summary>
	/// The gun reloads; the turret turns toward its aim (oldAngolo) at potenzaGirataTorretta degrees a
	/// second, and a shot booked while the gun was loading goes off once it is loaded.
	/// </summary>
	private void Update()
	{
		this.deltaTime = Time.deltaTime;
		this.timerSparo += this.deltaTime;
		if (this.controllerTank.vinto)
		{
			return;
		}
		Tank.Ruota(this.torretta, this.oldAngolo, this.potenzaGirataTorretta * this.deltaTime);
		if (this.prenotazioni > 0 && this.timerSparo >= this.sogliaSparo && this.controllerTank.canTap)
		{
			this.prenotazioni--;
			this.Spara();
		}
	}

	/// <summary>
	/// The nearest of the opponent's shells in play that is within sogliaSchivataProiettile and still
	/// coming toward the tank, or null.
	/// </summary>
	public Transform ProiettileNelleVicinanze()
	{
		this.proiettilePiuVicino = null;
		float distanzaMinima = this.sogliaSchivataProiettile;
		foreach (GameObject proiettile in this.poolSystemProiettiliAvversari.pezziInGioco)
		{
			Vector2 versoTank = this.myTransform.position - proiettile.transform.position;
			if (versoTank.magnitude < distanzaMinima && Vector2.Dot(proiettile.transform.up, versoTank) > 0f)
			{
				distanzaMinima = versoTank.magnitude;
				this.proiettilePiuVicino = proiettile.transform;
			}
		}
		return this.proiettilePiuVicino;
	}

	private void SetScia(bool valore)
	{
		this.sciaDx.emitting = valore;
		this.sciaSx.emitting = valore;
	}

	/// <summary>
	/// The CPU drives its tank, a player's tank follows its joystick; the tracks leave trails above
	/// sogliaEmissioneScia, and the engine of the ground under the tank (motoreSterrato off the track)
	/// takes the revs while the other one fades. A game won holds the tanks still.
	/// </summary>
	private void FixedUpdate()
	{
		if (this.controllerTank.vinto)
		{
			this.Blocca();
			return;
		}
		if (this.CPU)
		{
			this.Guida();
		}
		else
		{
			this.Avanza(this.joystick.direzione, this.velocitaMassima);
		}
		float velocita = this.myRigid.velocity.magnitude;
		this.SetScia(velocita > this.sogliaEmissioneScia);
		AudioSource motoreAcceso = this.sterrato ? this.motoreSterrato : this.motore;
		AudioSource motoreSpento = this.sterrato ? this.motore : this.motoreSterrato;
		motoreAcceso.volume = Mathf.Lerp(motoreAcceso.volume, velocita / this.velocitaMassima * this.modificatoreVolumeMotore, this.lerpVolumeMotore);
		motoreSpento.volume = Mathf.Lerp(motoreSpento.volume, 0f, this.lerpVolumeMotore);
	}

	/// <summary>
	/// The hull turns the short way at potenzaSterzo degrees a second, toward the command, or away
	/// from it when the command is behind (the tank backs up); the tank is pushed along the hull by as
	/// much of the command as lies along it, up to that speed.
	/// </summary>
	private void Avanza(Vector2 comando, float velocitaLimite)
	{
		if (comando.sqrMagnitude > 0.0001f)
		{
			float angolo = Tank.Angolo(comando);
			if (Mathf.Abs(Mathf.DeltaAngle(this.baseCarro.eulerAngles.z, angolo)) > 90f)
			{
				angolo += 180f;
			}
			Tank.Ruota(this.baseCarro, angolo, this.potenzaSterzo * Time.fixedDeltaTime);
			this.myRigid.AddForce(this.baseCarro.up * this.accelerazione * Vector2.Dot(this.baseCarro.up, comando) * Time.fixedDeltaTime, ForceMode2D.Impulse);
		}
		this.myRigid.velocity = Vector2.ClampMagnitude(this.myRigid.velocity, velocitaLimite);
	}

	/// <summary>The angle about z that turns a transform's up along that direction.</summary>
	private static float Angolo(Vector2 direzione)
	{
		return Mathf.Atan2(direzione.y, direzione.x) * Mathf.Rad2Deg - 90f;
	}

	/// <summary>Turns the transform about z toward that angle, by at most passo degrees.</summary>
	private static void Ruota(Transform oggetto, float angolo, float passo)
	{
		float angoloAttuale = oggetto.eulerAngles.z;
		oggetto.rotation = Quaternion.Euler(0f, 0f, angoloAttuale + Mathf.Clamp(Mathf.DeltaAngle(angoloAttuale, angolo), -passo, passo));
	}

	/// <summary>
	/// The firing joystick pressed: the player aims, and the aim's mark shows.
	/// </summary>
	public void OnPress()
	{
		if (this.CPU || !this.controllerTank.canTap)
		{
			return;
		}
		this.isShooting = true;
		this.direzione.gameObject.SetActive(true);
		this.direzione.rotation = Quaternion.Euler(0f, 0f, this.oldAngolo);
	}

	/// <summary>
	/// The firing joystick released: the tank fires if its gun is loaded, else the shot is booked
	/// and goes off once it is.
	/// </summary>
	public void OnRelease()
	{
		if (!this.isShooting)
		{
			return;
		}
		this.isShooting = false;
		this.direzione.gameObject.SetActive(false);
		if (!this.controllerTank.canTap)
		{
			return;
		}
		if (this.timerSparo >= this.sogliaSparo)
		{
			this.Spara();
			return;
		}
		this.prenotazioni++;
	}

	/// <summary>
	/// While the firing joystick is held, the aim follows its direction.
	/// </summary>
	public void OnKeep()
	{
		if (!this.isShooting)
		{
			return;
		}
		Vector2 mira = this.joystickSparo.direzione;
		if (mira.sqrMagnitude > 0.0001f)
		{
			this.oldAngolo = Tank.Angolo(mira);
		}
		this.direzione.rotation = Quaternion.Euler(0f, 0f, this.oldAngolo);
	}

	/// <summary>
	/// A shell of the pool leaves the muzzle along the turret, and the gun reloads from empty.
	/// </summary>
	public void Spara()
	{
		GameObject proiettile = this.poolProiettili.Istanzia(this.posizioneDaDoveEsconoColpi.position, new Vector3(0f, 0f, this.torretta.eulerAngles.z));
		if (proiettile == null)
		{
			return;
		}
		this.timerSparo = 0f;
		GameManager.instance.audioManager.SuonaEffetto(this.suonoSparo, 1f, 0.1f);
		this.AnimazioneSparo();
	}

	/// <summary>
	/// The barrel kicks back short and springs out again.
	/// </summary>
	private void AnimazioneSparo()
	{
		LeanTween.cancel(this.canna.gameObject);
		this.canna.localScale = new Vector3(1f, 0.6f, 1f);
		LeanTween.scale(this.canna.gameObject, Vector3.one, 0.2f);
	}

	/// <summary>
	/// The CPU's tank. It dodges sideways off the line of an opponent's shell near it (seen from
	/// further away the harder it plays: sogliaSchivataProiettile times the difficulty); else it drives
	/// to its waypoint of the level, and thinks of another one at random once there (or when told to
	/// think again). Its turret leads the opponent by the shell's flight time, and it books a shot
	/// (which Update fires) when the turret is on the aim and the gun is loaded; the harder it plays,
	/// the faster it drives, the more it leads and the sooner it reloads.
	/// </summary>
	public void Guida()
	{
		float difficolta = this.controllerTank.difficoltaCalcolata;
		Vector2 comando;
		Transform proiettile = this.ProiettileNelleVicinanze();
		if (proiettile != null && Vector2.Distance(proiettile.position, this.myTransform.position) < this.sogliaSchivataProiettile * difficolta)
		{
			comando = new Vector2(-proiettile.up.y, proiettile.up.x);
			if (Vector2.Dot(this.myTransform.position - proiettile.position, comando) < 0f)
			{
				comando = -comando;
			}
		}
		else
		{
			WaypointMacchinina[] listaWaypoint = this.controllerTank.listaWaypoint;
			if (this.ragiona || this.waypointDaRaggiungere >= listaWaypoint.Length)
			{
				int prossimo = Random.Range(0, listaWaypoint.Length - 1);
				if (prossimo >= this.waypointDaRaggiungere)
				{
					prossimo++;
				}
				this.waypointDaRaggiungere = Mathf.Min(prossimo, listaWaypoint.Length - 1);
				this.ragiona = false;
			}
			Vector2 versoWaypoint = listaWaypoint[this.waypointDaRaggiungere].transform.position - this.myTransform.position;
			if (versoWaypoint.magnitude < 0.1f)
			{
				this.ragiona = true;
			}
			comando = Vector2.ClampMagnitude(versoWaypoint, 1f);
		}
		this.Avanza(comando, this.velocitaMassima * Mathf.Lerp(0.5f, 1f, difficolta));
		Vector2 posizioneTorretta = this.torretta.position;
		float tempoVolo = Vector2.Distance(this.nemico.position, posizioneTorretta) / this.poolProiettili.prefab.GetComponent<ProiettileTank>().velocita;
		this.oldAngolo = Tank.Angolo(this.nemico.position + this.nemico.velocity * tempoVolo * difficolta - posizioneTorretta);
		if (this.timerSparo >= this.sogliaSparo * (2f - difficolta) && Mathf.Abs(Mathf.DeltaAngle(this.torretta.eulerAngles.z, this.oldAngolo)) < 5f)
		{
			this.prenotazioni = Mathf.Max(this.prenotazioni, 1);
		}
	}

	/// <summary>
	/// A shell of the opponent's in play bursts on the tank, which is hit (through the controller,
	/// while the game is on). A waypoint passed is noted, and the CPU that reaches its own thinks of
	/// the next; on the track the tank is off the dirt.
	/// </summary>
	private void OnTriggerEnter2D(Collider2D collider)
	{
		ProiettileTank proiettile = collider.GetComponent<ProiettileTank>();
		if (proiettile != null && this.poolSystemProiettiliAvversari.pezziInGioco.Contains(collider.gameObject))
		{
			proiettile.Esplodi(1f);
			if (!this.controllerTank.vinto)
			{
				this.controllerTank.Colpito(this);
			}
			return;
		}
		WaypointMacchinina waypoint = collider.GetComponent<WaypointMacchinina>();
		if (waypoint != null)
		{
			this.ultimoWaypointToccato = waypoint.numeroWaypoint;
			if (waypoint.numeroWaypoint == this.waypointDaRaggiungere)
			{
				this.ragiona = true;
			}
		}
		if (collider.GetComponent<PistaMacchinine>() != null)
		{
			this.sterrato = false;
		}
	}

	/// <summary>
	/// The CPU that runs into a wall or the other tank thinks again of where to go.
	/// </summary>
	private void OnCollisionEnter2D(Collision2D collisione)
	{
		if (this.CPU)
		{
			this.ragiona = true;
		}
	}

	/// <summary>
	/// The tank loses a life and its smoke grows thicker and darker with the lives lost; the player of
	/// the tank it fires at (colpito) scores.
	/// </summary>
	public void Colpito()
	{
		this.vita = Mathf.Max(0, this.vita - 1);
		float salute = this.vitaIniziale > 0 ? (float)this.vita / this.vitaIniziale : 0f;
		this.moduloMainFumo.startColor = Color.Lerp(this.coloreFumoNero, this.coloreFumoBianco, salute);
		this.moduloEmissioneFumo.rateOverTime = (1f - salute) * 20f;
		GameManager.instance.audioManager.SuonaEffetto(this.suonoColpito, 1f, 0.1f);
		GameManager.instance.VibraDispositivo(100L);
		this.controllerTank.AumentaPunteggioGiocatore(this.colpito.giocatore);
	}

	/// <summary>
	/// Off the track, the tank is on the dirt.
	/// </summary>
	private void OnTriggerExit2D(Collider2D collider)
	{
		if (collider.GetComponent<PistaMacchinine>() != null)
		{
			this.sterrato = true;
		}
	}

	/// <summary>
	/// The tank stops where it is.
	/// </summary>
	public void ResettaMovimento()
	{
		this.myRigid.velocity = Vector2.zero;
		this.myRigid.angularVelocity = 0f;
	}

	/// <summary>
	/// The tank stops for good: still, without trails, its engines silent, no shot aimed or booked.
	/// </summary>
	public void Blocca()
	{
		this.ResettaMovimento();
		this.SetScia(false);
		this.motore.volume = 0f;
		this.motoreSterrato.volume = 0f;
		this.isShooting = false;
		this.prenotazioni = 0;
		this.direzione.gameObject.SetActive(false);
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

	/// <summary>
	/// Set by ControllerTank: the tank has its number among the players.
	/// </summary>
	[ReadOnly]
	public bool inizializzato;

	[ReadOnly]
	public int numeroGiocatore;

	/// <summary>
	/// The tank this one fires at; its player scores when this one is hit. ControllerTank pairs
	/// the two tanks.
	/// </summary>
	public Tank colpito;

	/// <summary>
	/// Shots booked while the gun was loading; a hit clears them.
	/// </summary>
	public int prenotazioni;

	/// <summary>
	/// The marks of the tank's areas of players A and B; ControllerTank turns them off for one tank
	/// in a game against the CPU.
	/// </summary>
	public SpriteRenderer AreaA;

	public SpriteRenderer AreaB;

	/// <summary>
	/// Set by ControllerTank, in a game against the CPU, on the tank that the player's tank fires at.
	/// </summary>
	public bool stessoGiocatoreDelTank;

	/// <summary>
	/// The CPU thinks again of where to drive.
	/// </summary>
	public bool ragiona;
}

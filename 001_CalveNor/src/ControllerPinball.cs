using UnityEngine;
using UnityEngine.SceneManagement;

public class ControllerPinball : ControllerLivello
{
	public BraccioPinball[] bracciPinball;

	public Rigidbody2D pallina;

	public Transform ombraPallina;

	public Transform limitePorta;

	public GameObject bumper;

	public float sogliaTimerBumper;

	private float timerBumper;

	public AudioClip suonoPerso;

	[SerializeField]
	private bool inspector_header_11;

	public Transform limiteCPU;

	private Vector2 posizionePallina;

	private bool alzaCPU;

	private float timerCPU;

	/// <summary>
	/// Also called from Inizializza to reset the level. The ball's start position is saved here so
	/// ResettaPallina can return it there. Unity's call goes through base.Start (the mode, the
	/// difficulty), whose Inizializza comes back here.
	/// </summary>
	public override void Start()
	{
		if (this.controller == null)
		{
			base.Start();
			return;
		}
		GameManager.instance.RompiFrame();
		this.timeToStartMenu = 0.5f;
		this.posizionePallina = this.pallina.transform.position;
		// Places the shadow 0.1 in front of the ball on z, so it draws on the correct side.
		this.ombraPallina.position = new Vector3(this.ombraPallina.position.x, this.ombraPallina.position.y, this.pallina.transform.position.z - 0.1f);
		if (this.suonoPerso != null)
		{
			GameManager.instance.audioManager.SuonaEffetto(this.suonoPerso, 1f, 0f);
		}
		foreach (SpriteRenderer spriteRenderer in GameManager.instance.livelloCorrente.itemImbustati)
		{
			spriteRenderer.enabled = true;
			spriteRenderer.sprite = GameManager.instance.mazzetto.ottieniCartolina(Giocatore.A);
		}
	}

	public override void Inizializza()
	{
		base.Inizializza();
		this.Start();
	}

	public void PremiBraccio(int numeroBraccio)
	{
		this.bracciPinball[numeroBraccio].AlzaBraccio();
	}

	public void LasciaBraccio(int numeroBraccio)
	{
		this.bracciPinball[numeroBraccio].AbbassaBraccio();
	}

	public void AppariBumper()
	{
		// Grows the bumper from zero scale to 0.45 over 0.7 s.
		LeanTween.scale(this.bumper.gameObject, new Vector3(0.45f, 0.45f, 1f), 0.7f).setEaseOutQuad();
	}

	private void Update()
	{
		this.ombraPallina.position = new Vector3(this.pallina.transform.position.x, this.pallina.transform.position.y, this.ombraPallina.position.z);
		// Once sogliaTimerBumper seconds pass, the bumper is shrunk to zero and pops up again.
		this.timerBumper += 1f * Time.deltaTime;
		if (this.timerBumper >= this.sogliaTimerBumper)
		{
			this.timerBumper = 0f;
			this.bumper.transform.localScale = Vector3.zero;
			this.AppariBumper();
			if (this.suonoPerso != null)
			{
				GameManager.instance.audioManager.SuonaEffetto(this.suonoPerso, 1f, 0f);
			}
		}
		if (this.CPU)
		{
			this.GiocaCPU();
		}
	}

	/// <summary>
	/// The CPU plays blue's arms, those beyond limiteCPU: up while the ball is past limiteCPU, down
	/// once it has left, each change a reaction time after the ball crossed, shorter the harder the
	/// game. The arms are held as the CPU wants them, so a finger on blue's half does not move them.
	/// </summary>
	private void GiocaCPU()
	{
		bool vicina = this.pallina.position.y >= this.limiteCPU.position.y;
		this.timerCPU = vicina == this.alzaCPU ? 0f : this.timerCPU + Time.deltaTime;
		if (this.timerCPU >= (1f - this.difficoltaCalcolata) * 0.3f)
		{
			this.alzaCPU = vicina;
		}
		foreach (BraccioPinball braccio in this.bracciPinball)
		{
			if (braccio.transform.position.y > this.limiteCPU.position.y && braccio.alzato != this.alzaCPU)
			{
				if (this.alzaCPU)
				{
					braccio.AlzaBraccio();
				}
				else
				{
					braccio.AbbassaBraccio();
				}
			}
		}
	}

	private void FixedUpdate()
	{
		// Leaving any of these bounds sends the ball back to its start position.
		if (this.pallina.transform.position.z <= -0.04f)
		{
			this.ResettaPallina();
		}
		if (this.pallina.transform.position.x >= 2.147817f)
		{
			this.ResettaPallina();
		}
		if (this.pallina.transform.position.y >= 3.67f)
		{
			this.ResettaPallina();
		}
	}

	/// <summary>
	/// Scoring resets the ball and hides the bumper, then plays the scorer's pose and raises that
	/// side's shield if one exists.
	/// </summary>
	public void Punto(Giocatore giocatore)
	{
		this.ResettaPallina();
		this.timerBumper = 0f;
		this.bumper.transform.localScale = Vector3.zero;
		if (giocatore == Giocatore.A)
		{
			if (GameManager.instance.leggioOne.animator != null)
			{
				GameManager.instance.leggioOne.animator.SetBool("Pose", true);
			}
			ScudoEnergia componentInChildren = GameManager.instance.canvaOne.GetComponentInChildren<ScudoEnergia>();
			if (componentInChildren != null)
			{
				componentInChildren.ShieldUp();
				return;
			}
		}
		else
		{
			if (GameManager.instance.leggioTwo.animator != null)
			{
				GameManager.instance.leggioTwo.animator.SetBool("Pose", true);
			}
			ScudoEnergia componentInChildren2 = GameManager.instance.canvaTwo.GetComponentInChildren<ScudoEnergia>();
			if (componentInChildren2 != null)
			{
				componentInChildren2.ShieldUp();
			}
		}
	}

	public void ResettaPallina()
	{
		// The colliders are turned off during the teleport so moving the ball cannot trigger
		// contacts at the old or new spot.
		Collider2D[] colliders = this.pallina.GetComponents<Collider2D>();
		foreach (Collider2D c in colliders)
		{
			c.enabled = false;
		}
		this.pallina.transform.position = this.posizionePallina;
		this.pallina.velocity = Vector2.zero;
		this.pallina.angularVelocity = 0f;
		foreach (Collider2D c2 in colliders)
		{
			c2.enabled = true;
		}
	}
}

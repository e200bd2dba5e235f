/*
 * Drives one car in a 2D traffic game, either steered by the player's joystick or, as a CPU car,
 * given a random target point inside the controller's bounds. Start caches components and fills
 * the lives, Inizializza randomises a CPU car's look and speed, and Update runs the timers,
 * retargets CPU cars and reacts to running out of lives. Hits from tagged triggers cost lives,
 * while collisions on layer 10 start a push in which both cars slide toward a shared obstacle
 * point. Cadi and Esplodi both call Blocca first, then start a one-off coroutine guarded by a
 * flag, which ends by destroying the car's parent object or by notifying the controller or UI.
 */
using System;
using System.Collections;
using UnityEngine;

public partial class MacchininaTraffico : MonoBehaviour
{
	/// <summary>
	/// Stores the engine's starting volume so the fall animation can fade from it, and sets the
	/// lives to the maximum.
	/// </summary>
	private void Start()
	{
		this.moduloEmissioneFumo = this.particelleFumo.emission;
		this.moduloMainFumo = this.particelleFumo.main;
		this.canMove = true;
		this.canTap = true;
		this.volumeMotoreIniziale = this.motore.volume;
		this.vite = this.viteMassime;
		this.myRigid = base.GetComponent<Rigidbody2D>();
	}

	/// <summary>
	/// Acts on CPU cars only, and uses myRigid, so it needs a Rigidbody already assigned. Speed
	/// varies by ±25 (100 becomes 75–125), scale by ±0.03 and both rotations by ±30°.
	/// </summary>
	public void Inizializza()
	{
		if (this.CPU)
		{
			this.posizioneDaRaggiungere = new Vector2(UnityEngine.Random.Range(this.controller.minX, this.controller.maxX), UnityEngine.Random.Range(this.controller.minY, this.controller.maxY));
			this.direzione = this.posizioneDaRaggiungere - this.myRigid.position;
			this.mesh.right = this.direzione;
			this.rotazioneMeshSu.localRotation = Quaternion.Euler(0f, 0f, UnityEngine.Random.Range(this.rotazioneMeshSu.localRotation.eulerAngles.z - 30f, this.rotazioneMeshSu.localRotation.eulerAngles.z + 30f));
			this.rotazioneMeshGiu.localRotation = Quaternion.Euler(0f, 0f, UnityEngine.Random.Range(this.rotazioneMeshGiu.localRotation.eulerAngles.z - 30f, this.rotazioneMeshGiu.localRotation.eulerAngles.z + 30f));
			this.velocitaMovimento = UnityEngine.Random.Range(this.velocitaMovimento - 25f, this.velocitaMovimento + 25f);
			this.mesh.localScale = new Vector3(UnityEngine.Random.Range(this.mesh.localScale.x - 0.03f, this.mesh.localScale.x + 0.03f), UnityEngine.Random.Range(this.mesh.localScale.y - 0.03f, this.mesh.localScale.y + 0.03f), 1f);
			// Colours equal to colore are skipped, so trailing slots keep their default value:
			// with 4 controller colours and one match, slots 0–2 are filled and slot 3 stays
			// default.
			this.colori = new Color[this.controller.colori.Length];
			int num = 0;
			for (int i = 0; i < this.colori.Length; i++)
			{
				if (this.controller.colori[i] != this.colore)
				{
					this.colori[num] = this.controller.colori[i];
					num++;
				}
			}
			// The integer overload of Random.Range excludes its upper bound, so the index runs
			// from 0 to Length-2.
			this.meshMacchinina.color = this.colori[UnityEngine.Random.Range(0, this.colori.Length - 1)];
		}
	}

	private void Update()
	{
		if (!this.giocatore && this.vite > 0)
		{
			// Both arrays are read from their end by the lives left: with 3 entries, 3 lives uses
			// index 0 and 1 life uses index 2. viteMassime must not exceed the array lengths, or
			// the index goes negative.
			this.particelleFumo.emissionRate = this.emissioneParticelleFumo[this.emissioneParticelleFumo.Length - this.vite];
			this.moduloMainFumo.startColor = this.coloriParticelleFumo[this.coloriParticelleFumo.Length - this.vite];
		}
		if (this.invincibile)
		{
			// The timer counts up to tempoInvincibile, then it resets to zero and invincibility
			// ends.
			if (this.timerInivincibile < this.tempoInvincibile)
			{
				this.timerInivincibile += Time.deltaTime;
			}
			else
			{
				this.invincibile = false;
				this.timerInivincibile = 0f;
			}
		}
		if (this.isImbizzarrito)
		{
			if (this.tempoImbizzarrito > 0f)
			{
				this.tempoImbizzarrito -= Time.deltaTime;
			}
			else
			{
				this.isImbizzarrito = false;
			}
		}
		// Runs every frame once a CPU car has no lives left, but the isEsplodendo flag stops
		// Esplodi from starting a second coroutine.
		if (!this.giocatore && this.vite <= 0)
		{
			this.Esplodi();
		}
		if (this.CPU && this.canMove)
		{
			// A CPU car picks a new random target every frequenzaCPU seconds and waits until then.
			if (this.timerCPU < this.frequenzaCPU)
			{
				this.timerCPU += Time.deltaTime;
				return;
			}
			this.timerCPU = 0f;
			this.posizioneDaRaggiungere = new Vector2(UnityEngine.Random.Range(this.controller.minX, this.controller.maxX), UnityEngine.Random.Range(this.controller.minY, this.controller.maxY));
			this.direzione = this.posizioneDaRaggiungere - this.myRigid.position;
		}
	}

	/// <summary>
	/// Each frame turns the direction part of the way toward the stick: 0.016 s × a steering speed
	/// of 5 moves it 8% of the way. A zero input skips ApplicaMovimento, so the car doesn't move
	/// that frame.
	/// </summary>
	public void OnJoystickKeep(Vector2 direzione)
	{
		if (this.canMove && !this.CPU && direzione != Vector2.zero)
		{
			this.direzione = Vector2.Lerp(this.direzione, direzione, Time.deltaTime * this.velocitaLerpSterzo);
			this.ApplicaMovimento(this.direzione);
		}
	}

	private void ApplicaMovimento(Vector2 direzione)
	{
		// Moves the car by speed × time along the normalized direction, so stick strength has no
		// effect on speed, and tells the controller the new position before the body moves there.
		Vector2 vector = this.myRigid.position + direzione.normalized * this.velocitaMovimento * Time.deltaTime;
		this.controller.PosizionaOstacolo(vector);
		this.mesh.right = direzione;
		this.myRigid.MovePosition(vector);
	}

	public void Blocca()
	{
		// Releases the joystick and clears the direction, so no steering input stays active after
		// the car is blocked.
		this.joystick.OnPointerUp(null);
		this.direzione = Vector2.zero;
		this.canMove = false;
		this.canTap = false;
	}

	public void Cadi()
	{
		this.Blocca();
		// isCadendo is never reset here, so a car falls only once.
		if (!this.isCadendo)
		{
			base.StartCoroutine(this.CoroutineCadi());
		}
	}

	private IEnumerator CoroutineCadi()
	{
		this.isCadendo = true;
		this.myRigid.velocity = Vector2.zero;
		float perc = 0f;
		while (perc < 1f)
		{
			float num = perc;
			// Scale shrinks by the square of progress (0.5 gives 0.75), and the loop lasts about
			// one second because perc grows by deltaTime.
			this.mesh.localScale = new Vector3(1f - num * num, 1f - num * num, 1f);
			this.motore.volume = this.volumeMotoreIniziale * (1f - perc);
			// sterzo keeps falling by 360° a second and is scaled by progress, so the lower mesh
			// spins faster as the fall goes on.
			this.sterzo -= Time.deltaTime * 360f;
			this.rotazioneMeshGiu.localRotation = Quaternion.Euler(0f, 0f, 0f + this.sterzo * perc);
			this.myRigid.rotation += 360f * this.velocitaCaduta * this.curvaAnimazioneCaduta.Evaluate(perc) * Time.deltaTime;
			// Pulls the car toward the controller's fall point at 5 units a second while it
			// shrinks.
			this.myRigid.position = Vector2.MoveTowards(this.myRigid.position, this.controller.puntoDiCaduta.position, 5f * Time.deltaTime);
			perc += Time.deltaTime;
			yield return null;
		}
		// CPU cars remove their parent object, and a player's fall is passed to the controller.
		if (!this.giocatore)
		{
			UnityEngine.Object.Destroy(base.transform.parent.gameObject);
		}
		else
		{
			this.controller.CadutaGiocatore();
		}
		yield break;
	}

	public void OnTriggerEnter2D(Collider2D collider)
	{
		// A "Guasto" trigger is destroyed on contact, so each one deals damage once.
		if (collider.CompareTag("Guasto"))
		{
			UnityEngine.Object.Destroy(collider.gameObject);
			this.Danno();
			AudioManager.Riproduci(this.suonoDanno);
		}
	}

	public void Esplodi()
	{
		this.Blocca();
		if (!this.isEsplodendo)
		{
			base.StartCoroutine(this.CoroutineEsplodi());
		}
	}

	private IEnumerator CoroutineEsplodi()
	{
		this.isEsplodendo = true;
		this.mesh.localScale = Vector3.one;
		this.particelleEsplosione.Play();
		this.motore.volume = 0f;
		this.meshMacchinina.color = Color.black;
		float perc = 0f;
		while (perc < 1f)
		{
			this.mesh.localScale = new Vector3(1f - perc, 1f - perc, 1f);
			perc += Time.deltaTime;
			yield return null;
		}
		// Object.Destroy takes effect at the end of the frame, so the defeat call below still
		// runs.
		UnityEngine.Object.Destroy(base.transform.parent.gameObject);
		if (this.giocatore)
		{
			this.giocatore.gestioneUI.Sconfitta();
		}
		yield break;
	}

	public void Danno()
	{
		// A CPU car just loses a life, and Update makes it explode at zero. A player with 3 lives
		// survives three hits, gains invincibility after each one and explodes on the fourth.
		if (!this.giocatore)
		{
			if (this.vite > 0)
			{
				this.vite--;
				this.particelleDanno.Play();
				return;
			}
		}
		else if (!this.invincibile)
		{
			if (this.vite > 0)
			{
				this.vite--;
				EffettoVisivo.bw.FischiaSchermo(0.75f, 1);
				this.particelleDanno.Play();
				this.invincibile = true;
				return;
			}
			this.Esplodi();
		}
	}

	private void Impatto(Collision2D collisione)
	{
		// Only a player car that isn't invincible starts a push. The other car is read from the
		// collision.
		if (this.giocatore && !this.invincibile)
		{
			base.StartCoroutine(this.CoroutineImpatto(collisione));
		}
	}

	private IEnumerator CoroutineImpatto(Collision2D collisione)
	{
		// While the controller reports at most one obstacle, the other car is the one pushed.
		// Otherwise this car is pushed.
		bool primoOstacolo = this.controller.numeroOstacoli <= 1;
		MacchininaTraffico macchinina;
		if (collisione.collider.TryGetComponent<MacchininaTraffico>(out macchinina) && !macchinina.invincibile)
		{
			Vector2 puntoMedio = Vector2.Lerp(this.myRigid.position, macchinina.myRigid.position, 0.5f);
			Vector2 posizioneSpinta = ((!primoOstacolo) ? this.myRigid.position : macchinina.myRigid.position);
			if (primoOstacolo)
			{
				macchinina.direzione = -this.modificatoreDirezione;
			}
			else
			{
				this.direzione = -this.modificatoreDirezione;
			}
			// Lands three quarters of the way from the unpushed car to the pushed one (cars at 0
			// and 4 give 3), then shifts by -modificatoreDirezione.
			Vector2 posizioneOstacolo = Vector2.Lerp(puntoMedio, posizioneSpinta, 0.5f) + -this.modificatoreDirezione * 1f;
			float distanzaQuesta = UnityEngine.Vector2.Distance(posizioneOstacolo, this.myRigid.position);
			float distanzaAltra = UnityEngine.Vector2.Distance(posizioneOstacolo, macchinina.myRigid.position);
			// With a bounce strength of 0.01 and a distance of 2, the first case gives -0.01×100×2
			// = -2 and the other gives -0.01×100/2 = -0.5. Three quarters of it goes to both cars'
			// tempoImbizzarrito.
			float forzaImbizzarrimento = ((!primoOstacolo) ? (-this.potenzaRimbalzo * 100f / distanzaAltra) : (-macchinina.potenzaRimbalzo * 100f * distanzaAltra));
			this.tempoImbizzarrito = forzaImbizzarrimento * 0.75f;
			macchinina.tempoImbizzarrito = forzaImbizzarrimento * 0.75f;
			// Both cars are blocked so that neither takes input while the push animation moves
			// them.
			this.Blocca();
			macchinina.Blocca();
			float perc = 0f;
			// perc grows by twice deltaTime, so the push lasts about half a second and both cars
			// move toward the obstacle point at their own speed each frame.
			while (perc < 1f)
			{
				posizioneOstacolo = Vector2.Lerp(puntoMedio, posizioneSpinta, 0.5f) + -this.modificatoreDirezione * 1f;
				this.controller.PosizionaOstacolo(posizioneOstacolo);
				if (!primoOstacolo)
				{
					this.direzione = Vector2.Lerp(this.direzione, this.myRigid.position - posizioneOstacolo, Time.deltaTime * forzaImbizzarrimento * this.velocitaLerpSterzo);
				}
				else
				{
					macchinina.direzione = Vector2.Lerp(macchinina.direzione, macchinina.myRigid.position - posizioneOstacolo, Time.deltaTime * forzaImbizzarrimento * macchinina.velocitaLerpSterzo);
				}
				this.myRigid.position = Vector2.MoveTowards(this.myRigid.position, posizioneOstacolo, this.velocitaMovimento * Time.deltaTime);
				macchinina.myRigid.position = Vector2.MoveTowards(macchinina.myRigid.position, posizioneOstacolo, macchinina.velocitaMovimento * Time.deltaTime);
				this.MeshScossa().localRotation = Quaternion.Euler(0f, 0f, UnityEngine.Random.Range(-30f, 30f));
				macchinina.MeshScossa().localRotation = Quaternion.Euler(0f, 0f, UnityEngine.Random.Range(-30f, 30f));
				posizioneOstacolo = Vector2.Lerp(puntoMedio, posizioneSpinta, 0.5f) + -this.modificatoreDirezione * 1f;
				float distanzaQuestaOra = UnityEngine.Vector2.Distance(posizioneOstacolo, this.myRigid.position);
				float distanzaAltraOra = UnityEngine.Vector2.Distance(posizioneOstacolo, macchinina.myRigid.position);
				this.mesh.right = this.direzione;
				macchinina.mesh.right = macchinina.direzione;
				// Each frame the car nearer the obstacle point gets 1 and the other gets 0, and a
				// tie is settled by a random draw. In the first-obstacle case the other car's
				// current distance is compared with this car's distance from before the loop.
				if (primoOstacolo)
				{
					if (distanzaAltraOra < distanzaQuesta)
					{
						macchinina.CadutaOStessaPossibilita(1);
						this.CadutaOStessaPossibilita(0);
					}
					else if (distanzaAltraOra > distanzaQuesta)
					{
						macchinina.CadutaOStessaPossibilita(0);
						this.CadutaOStessaPossibilita(1);
					}
					else
					{
						if (UnityEngine.Random.Range(0f, 1f) > 0.5f)
						{
							macchinina.CadutaOStessaPossibilita(1);
							this.CadutaOStessaPossibilita(0);
						}
						else
						{
							macchinina.CadutaOStessaPossibilita(0);
							this.CadutaOStessaPossibilita(1);
						}
						Debug.Log("return");
					}
				}
				else if (distanzaQuestaOra < distanzaAltraOra)
				{
					this.CadutaOStessaPossibilita(1);
					macchinina.CadutaOStessaPossibilita(0);
				}
				else if (distanzaQuestaOra > distanzaAltraOra)
				{
					this.CadutaOStessaPossibilita(0);
					macchinina.CadutaOStessaPossibilita(1);
				}
				else if (UnityEngine.Random.Range(0f, 1f) > 0.5f)
				{
					this.CadutaOStessaPossibilita(1);
					macchinina.CadutaOStessaPossibilita(0);
				}
				else
				{
					this.CadutaOStessaPossibilita(0);
					macchinina.CadutaOStessaPossibilita(1);
				}
				// Spray plays on this car every frame, and on the other car only in the
				// first-obstacle case.
				this.particelleSpruzzo.Play();
				if (primoOstacolo)
				{
					macchinina.particelleSpruzzo.Play();
				}
				perc += Time.deltaTime * 2f;
				yield return null;
			}
			// After the push each car's upper mesh is turned by up to ±30° from where it was.
			this.rotazioneMeshSu.localRotation = Quaternion.Euler(0f, 0f, UnityEngine.Random.Range(this.rotazioneMeshSu.localRotation.eulerAngles.z - 30f, this.rotazioneMeshSu.localRotation.eulerAngles.z + 30f));
			macchinina.rotazioneMeshSu.localRotation = Quaternion.Euler(0f, 0f, UnityEngine.Random.Range(macchinina.rotazioneMeshSu.localRotation.eulerAngles.z - 30f, macchinina.rotazioneMeshSu.localRotation.eulerAngles.z + 30f));
		}
		yield break;
	}

	public void OnCollisionEnter2D(Collision2D collisione)
	{
		// Only colliders on layer 10 start a push, but the impact sound plays for every collision.
		if (collisione.collider.gameObject.layer.Equals(10))
		{
			this.Impatto(collisione);
		}
		this.AudioSmorzata(this.suonoImpatto);
	}

	[Header("Variabili")]
	public GiocatoreTraffico giocatore;

	public bool CPU;

	public Color colore;

	public float velocitaMovimento;

	public float potenzaRimbalzo;

	public float velocitaLerpSterzo;

	public int viteMassime;

	public float tempoInvincibile;

	public float tempoImbizzarrito;

	/// <summary>
	/// Offset used both to place the obstacle point and, negated, as the pushed car's new
	/// direction.
	/// </summary>
	public Vector2 modificatoreDirezione;

	/// <summary>
	/// Also the length of time Update waits before a CPU car chooses a new target point.
	/// </summary>
	[ReadOnly]
	[Tooltip("Secondi prima che la macchinina cambi direzione randomicamente")]
	public float frequenzaCPU;

	public float frequenzaCPUMinima;

	public float velocitaCaduta;

	public AnimationCurve curvaAnimazioneCaduta;

	/// <summary>
	/// Read from the end by the lives left, so index 0 applies at full lives.
	/// </summary>
	public float[] emissioneParticelleFumo;

	public Color[] coloriParticelleFumo;

	[Header("Componenti")]
	public JoystickMobile joystick;

	public Rigidbody2D myRigid;

	public ControllerTraffico controller;

	public Transform rotazioneMeshSu;

	public Transform rotazioneMeshGiu;

	public Transform mesh;

	public AudioClip suonoSplash;

	public AudioClip suonoDanno;

	public AudioClip suonoEsplosione;

	public AudioClip suonoImpatto;

	public AudioSource motore;

	public SpriteRenderer meshMacchinina;

	[Header("Particelle")]
	public ParticleSystem particelleFumo;

	public ParticleSystem particelleSpruzzo;

	public ParticleSystem particelleEsplosione;

	public ParticleSystem particelleDanno;

	/// <summary>
	/// Guards that keep the fall and explosion coroutines from starting more than once.
	/// </summary>
	private bool isCadendo;

	private bool isEsplodendo;

	/// <summary>
	/// Builds up over every frame of the fall, driving the spin of the lower mesh.
	/// </summary>
	private float sterzo;

	private bool canMove;

	private bool canTap;

	private float volumeMotoreIniziale;

	[SerializeField]
	[ReadOnly]
	private int vite;

	[SerializeField]
	[ReadOnly]
	private bool invincibile;

	private float timerInivincibile;

	private ParticleSystem.EmissionModule moduloEmissioneFumo;

	private ParticleSystem.MainModule moduloMainFumo;

	private Tween tweenMotore;

	private Color[] colori;

	private float timerCPU;

	private Vector2 posizioneDaRaggiungere;

	private Vector2 direzione;

	private bool isImbizzarrito;
}

using UnityEngine;

public class Macchinina : MonoBehaviour
{
	public Rigidbody2D myRigid;

	public Transform myTransform;

	public Joystick joystick;

	public bool CPU;

	public Giocatore giocatore;

	public float accelerazione;

	public float velocitaMassima;

	public float potenzaSterzo;

	public float sogliaEmissioneScia;

	public float modificatoreVolumeMotore;

	public float lerpVolumeMotore;

	[ReadOnly]
	public bool sterrato;

	[ReadOnly]
	public int ultimoCheckPointToccato;

	[ReadOnly]
	public int ultimoWaypointToccato;

	public int waypointDaRaggiungere;

	public ControllerMacchinine controllerMacchinine;

	public TrailRenderer sciaDx;

	public TrailRenderer sciaSx;

	public AudioSource motore;

	public AudioSource motoreSterrato;

	private float oldAngolo;

	private float deltaTime;

	private float velocitaMassimaIniziale;

	/// <summary>
	/// Must run before any later change to velocitaMassima, which it records. Only the human car is
	/// given a target waypoint here.
	/// </summary>
	public void Inizializza()
	{
		this.velocitaMassimaIniziale = this.velocitaMassima;
		if (!this.CPU)
		{
			this.waypointDaRaggiungere = 1;
		}
	}

	private void Update()
	{
		this.deltaTime = Time.deltaTime;
	}

	private void SetScia(bool valore)
	{
		this.sciaDx.emitting = valore;
		this.sciaSx.emitting = valore;
	}

	private void FixedUpdate()
	{
		// A race won holds the cars' engines; the CPU's car drives itself.
		if (this.controllerMacchinine.vinto)
		{
			return;
		}
		if (this.CPU)
		{
			this.Guida();
			return;
		}
		float angoloZ = this.myTransform.eulerAngles.z;
		// The stick's sideways push steers: the car turns that way (clockwise for a push to the
		// right) by potenzaSterzo*10/180*100 degrees a second for each unit of its speed along its
		// heading, and the other way round while it backs up.
		this.myRigid.MoveRotation(angoloZ - this.potenzaSterzo * this.joystick.axis.valoreOrizzontaleFisico * Vector2.Dot(this.myRigid.velocity, this.myTransform.up) * 10f / 180f * 100f * this.deltaTime);
		// Thrust along the heading is added only while the speed is under velocitaMassima; above
		// it, the speed is brought back to the limit.
		if (this.myRigid.velocity.magnitude < this.velocitaMassima)
		{
			// The force is scaled by engine volume and joystick input, so at zero volume the
			// car gets no thrust.
			this.myRigid.AddForce(this.myTransform.up * this.accelerazione * this.motore.volume * this.joystick.axis.valoreVerticaleFisico * this.deltaTime, ForceMode2D.Impulse);
		}
		else
		{
			this.myRigid.velocity = Vector2.ClampMagnitude(this.myRigid.velocity, this.velocitaMassima);
		}
		float scartoAngolo;
		// scartoAngolo is the heading's distance from 0 degrees; for example, 350 degrees gives 10.
		if (angoloZ < 45f)
		{
			scartoAngolo = angoloZ;
		}
		else
		{
			scartoAngolo = 360f - angoloZ;
		}
		// The target engine volume rises with tilt and joystick strength. The dirt-track sound
		// fades as the engine sound grows.
		this.motore.volume = Mathf.Lerp(this.motore.volume, (scartoAngolo / this.modificatoreVolumeMotore + 20f) * (this.joystick.axis.mod * 5f) / 100f, this.lerpVolumeMotore);
		this.motoreSterrato.volume = Mathf.Lerp(this.motoreSterrato.volume, (1f - this.motore.volume) * 0.25f, this.lerpVolumeMotore);
	}

	/// <summary>
	/// AI steering turns the car toward the target waypoint. 57.29578 converts radians to degrees;
	/// the angle is that of the way from the waypoint to the car, and the +90 turns the car's up
	/// axis the other way, toward the waypoint.
	/// </summary>
	public void Guida()
	{
		this.myTransform.rotation = Quaternion.Lerp(this.myTransform.rotation, Quaternion.Euler(this.myTransform.eulerAngles.x, this.myTransform.eulerAngles.y, Mathf.Atan2(this.myTransform.position.y - this.controllerMacchinine.listaWaypoint[this.waypointDaRaggiungere].transform.position.y, this.myTransform.position.x - this.controllerMacchinine.listaWaypoint[this.waypointDaRaggiungere].transform.position.x) * 57.29578f + 90f), 5f * this.deltaTime);
		if (this.myRigid.velocity.magnitude < this.velocitaMassima)
		{
			this.myRigid.AddForce(this.myTransform.up * this.accelerazione * this.motore.volume * this.deltaTime, ForceMode2D.Impulse);
		}
		else
		{
			this.myRigid.velocity = Vector2.ClampMagnitude(this.myRigid.velocity, this.velocitaMassima);
		}
		// The target of 1.25 is above the normal 0-1 audio range.
		this.motore.volume = Mathf.Lerp(this.motore.volume, 1.25f, 0.1f);
	}

	private void OnTriggerEnter2D(Collider2D collider)
	{
		if (collider.GetComponent<Vittoria>() != null)
		{
			collider.GetComponent<Vittoria>().LapCompletato(this.giocatore);
		}
		if (collider.GetComponent<Controlli>() != null && this.joystick.giocatore == this.giocatore)
		{
			if (this.joystick.GetComponent<Macchinina>() == this)
			{
				if (this.giocatore == Giocatore.A && collider.GetComponent<Controlli>() == this.controllerMacchinine.controlliA)
				{
					this.controllerMacchinine.controlliA.controlliAttivi = true;
				}
				else if (this.giocatore == Giocatore.B && collider.GetComponent<Controlli>() == this.controllerMacchinine.controlliB)
				{
					this.controllerMacchinine.controlliB.controlliAttivi = true;
				}
			}
			else if (this.giocatore == Giocatore.A && collider.GetComponent<Controlli>() == this.controllerMacchinine.controlliA)
			{
				this.controllerMacchinine.controlliA.controlliAttivi = false;
			}
			else if (this.giocatore == Giocatore.B && collider.GetComponent<Controlli>() == this.controllerMacchinine.controlliB)
			{
				this.controllerMacchinine.controlliB.controlliAttivi = false;
			}
			if (this.giocatore == Giocatore.A && this.controllerMacchinine.controlliA.controlliAttivi)
			{
				this.controllerMacchinine.controlliA.transform.eulerAngles = new Vector3(90f, this.myTransform.eulerAngles.z, 0f);
			}
			if (this.giocatore == Giocatore.B && this.controllerMacchinine.controlliB.controlliAttivi)
			{
				this.controllerMacchinine.controlliB.transform.eulerAngles = new Vector3(90f, this.myTransform.eulerAngles.z, 0f);
			}
		}
		// On the track the car is off the dirt, at its full speed.
		if (collider.GetComponent<PistaMacchinine>() != null)
		{
			this.sterrato = false;
			this.velocitaMassima = this.velocitaMassimaIniziale;
		}
		// Checkpoints count only in order; skipping one means the rest are ignored.
		if (collider.GetComponent<CheckPoint>() != null && collider.GetComponent<CheckPoint>().numeroCheckPoint == this.ultimoCheckPointToccato + 1)
		{
			this.ultimoCheckPointToccato = collider.GetComponent<CheckPoint>().numeroCheckPoint;
		}
		if (collider.GetComponent<WaypointMacchinina>() != null && collider.GetComponent<WaypointMacchinina>().numeroWaypoint == this.ultimoWaypointToccato + 1)
		{
			this.ultimoWaypointToccato = collider.GetComponent<WaypointMacchinina>().numeroWaypoint;
			// After the last waypoint the target wraps to 1, which counts as one completed lap,
			// and the count starts again from waypoint 0.
			if (this.waypointDaRaggiungere < this.controllerMacchinine.listaWaypoint.Length - 1)
			{
				this.waypointDaRaggiungere = this.ultimoWaypointToccato + 1;
				return;
			}
			this.waypointDaRaggiungere = 1;
			this.ultimoWaypointToccato = 0;
			this.controllerMacchinine.GiroCompletato(this.giocatore);
		}
	}

	private void OnTriggerExit2D(Collider2D collider)
	{
		if (collider.GetComponent<Vittoria>() != null)
		{
			collider.GetComponent<Vittoria>().UscitaTerreno(this.giocatore);
		}
		// Off the track the car is on the dirt, which takes its share off the top speed.
		if (collider.GetComponent<PistaMacchinine>() != null)
		{
			this.sterrato = true;
			this.velocitaMassima = this.velocitaMassimaIniziale * (1f - collider.GetComponent<PistaMacchinine>().riduzioneVelocitaSuSterrato);
		}
	}

	/// <summary>
	/// Puts the car back on its last waypoint, facing zero degrees, at rest.
	/// </summary>
	public void Blocca()
	{
		this.myRigid.MovePosition(new Vector2(this.controllerMacchinine.listaWaypoint[this.ultimoWaypointToccato].transform.position.x, this.controllerMacchinine.listaWaypoint[this.ultimoWaypointToccato].transform.position.y));
		this.myRigid.velocity = Vector3.zero;
		this.myRigid.transform.rotation = Quaternion.Euler(0f, 0f, 0f);
		this.controllerMacchinine.canvaGo.SetActive(false);
	}
}

using System;
using UnityEngine;

public class Astronave : MonoBehaviour
{
	private void Start()
	{
		rigid = GetComponent<Rigidbody2D>();
		moduloEmissioneParticella = particellaMotore.emission;
		direzione = mesh.up;
	}

	/// <summary>
	/// The aura shows how fast the ship goes; the CPU's ship heads for the star while there is
	/// one, with its engine on; the nose turns toward the direction at velocitaLerpRotazione.
	/// </summary>
	private void Update()
	{
		velocita = rigid.velocity.magnitude;
		float aurea = Mathf.InverseLerp(velocitaMinimaPerAurea, velocitaMassimaPerAurea, velocita);
		spriteAurea.color = Color.Lerp(coloreSfondo, coloreAurea, aurea);
		trailAurea.emitting = aurea > 0f;
		if (CPU)
		{
			if (controller.stella.activeSelf)
			{
				direzione = controller.stella.transform.position - transform.position;
				if (!motoreAcceso)
					OnPress();
			}
			else if (motoreAcceso)
				OnRelease();
		}
		float angolo = Mathf.Atan2(direzione.y, direzione.x) * Mathf.Rad2Deg - 90f;
		mesh.rotation = Quaternion.Slerp(mesh.rotation, Quaternion.Euler(0f, 0f, angolo), velocitaLerpRotazione * Time.deltaTime);
		Teletrasporto();
	}

	/// <summary>
	/// A ship past an edge of the screen (the controller's corner limits) comes in at the
	/// opposite edge, as far in as it had gone out.
	/// </summary>
	private void Teletrasporto()
	{
		Vector2 min = controller.limiteBassoSx.position;
		Vector2 max = controller.limiteAltoDx.position;
		Vector2 posizione = rigid.position;
		if (posizione.x > max.x)
			posizione.x -= max.x - min.x;
		else if (posizione.x < min.x)
			posizione.x += max.x - min.x;
		if (posizione.y > max.y)
			posizione.y -= max.y - min.y;
		else if (posizione.y < min.y)
			posizione.y += max.y - min.y;
		if (posizione == rigid.position)
			return;
		rigid.position = posizione;
		trailAurea.Clear();
	}

	/// <summary>
	/// The engine pushes the ship along its nose, the CPU's as hard as its difficulty lets it.
	/// Within the reach of the black hole the ship is pulled to its centre as hard as its own
	/// engine pushes, so a ship inside can't thrust its way out while the hole is there.
	/// </summary>
	private void FixedUpdate()
	{
		if (motoreAcceso && controller.canTap)
			rigid.AddForce((Vector2)mesh.up * potenzaMotori * (CPU ? difficolta : 1f));
		Transform bucoNero = controller.bucoNero.transform;
		CircleCollider2D portata = bucoNero.GetComponent<CircleCollider2D>();
		if (!bucoNero.gameObject.activeInHierarchy || !portata.enabled)
			return;
		Vector2 verso = (Vector2)bucoNero.position - rigid.position;
		if (verso.magnitude < portata.radius * bucoNero.localScale.x)
			rigid.AddForce(verso.normalized * potenzaMotori * bucoNero.localScale.x);
	}

	/// <summary>
	/// The engine is on while the finger is on the ship's joystick.
	/// </summary>
	public void OnPress()
	{
		motoreAcceso = true;
		rumoreMotore.Play();
		particellaMotore.Play();
	}

	/// <summary>
	/// The finger dragged on the joystick steers the ship. The joystick keeps sending this as the
	/// finger lifts outside its dead zone, with no direction: that puts the engine off.
	/// </summary>
	public void OnKeep()
	{
		if (joystick.direzione == Vector2.zero)
		{
			OnRelease();
			return;
		}
		direzione = joystick.direzione;
		if (!motoreAcceso)
			OnPress();
	}

	public void OnRelease()
	{
		motoreAcceso = false;
		rumoreMotore.Stop();
		particellaMotore.Stop();
	}

	public void OnTriggerEnter2D(Collider2D other)
	{
		if (other.gameObject == controller.stella)
			controller.PrendiStella(joystick.transform, giocatore);
	}

	/// <summary>
	/// Whatever the ship runs into (the other ship, an asteroid) throws it back by
	/// potenzaRimbalzo; an asteroid also sounds.
	/// </summary>
	public void OnCollisionEnter2D(Collision2D collisione)
	{
		rigid.AddForce(collisione.contacts[0].normal * potenzaRimbalzo, ForceMode2D.Impulse);
		if (collisione.gameObject.GetComponent<Astronave>() == null)
			suonoImpattoAsteroide.Play();
	}

	public Giocatore giocatore;

	/// <summary>
	/// Header and Space only group fields in the inspector and have no effect at runtime.
	/// </summary>
	[Header("AI")]
	[Space(8f)]
	public bool CPU;

	/// <summary>
	/// The Range attribute clamps the inspector slider to 0..1; values set from code are not
	/// clamped.
	/// </summary>
	[Range(0f, 1f)]
	public float difficolta;

	public float potenzaMotori;

	public float velocitaLerpRotazione;

	public float velocitaMinimaPerAurea;

	public float velocitaMassimaPerAurea;

	public float potenzaRimbalzo;

	public Color coloreAurea;

	public Color coloreSfondo;

	[Header("Riferimenti")]
	public ControllerAstronavi controller;

	public AudioSource rumoreMotore;

	public JoystickMobile joystick;

	public ParticleSystem particellaMotore;

	public Transform mesh;

	public SpriteRenderer spriteAurea;

	public TrailRenderer trailAurea;

	public AudioClip suonoImpattoAsteroide;

	[ReadOnly]
	public float velocita;

	private bool motoreAcceso;

	private Vector2 direzione;

	/// <summary>
	/// EmissionModule is a struct, but writes to it still reach the particle system it was taken
	/// from.
	/// </summary>
	private ParticleSystem.EmissionModule moduloEmissioneParticella;

	/// <summary>
	/// Physics work belongs in FixedUpdate, which runs at the fixed timestep rather than once per
	/// frame.
	/// </summary>
	private Rigidbody2D rigid;
}

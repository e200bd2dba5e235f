using System;
using UnityEngine;

public class Astronave : MonoBehaviour
{
	private void Start()
	{
	}

	private void Update()
	{
	}

	private void Teletrasporto()
	{
	}

	private void FixedUpdate()
	{
	}

	public void OnPress()
	{
	}

	public void OnKeep()
	{
	}

	public void OnRelease()
	{
	}

	public void OnTriggerEnter2D(Collider2D other)
	{
	}

	public void OnCollisionEnter2D(Collision2D collisione)
	{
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

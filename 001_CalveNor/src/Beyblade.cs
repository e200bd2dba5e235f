using System.Collections;
using System.Collections.Generic;
using TirasTools.Libraries;
using UnityEngine;

public class Beyblade : MonoBehaviour
{
	private IEnumerator Start()
	{
		return null;
	}

	private void FixedUpdate() { }
	private void Update() { }

	private void OnCollisionEnter(Collision collisione) { }

	public void Muori() { }

	public void Rinasci() { }

	public Giocatore giocatore;

	/// <summary>
	/// When true the top is driven by the computer at the set difficulty instead of by the
	/// joystick.
	/// </summary>
	public bool CPU;

	public JoystickMobile joystick;

	public float velocita;

	public float potenzaCollisione;

	public float potenzaAttrazioneCentro;

	public float velocitaMassima;

	public TrailRenderer trailRenderer;

	public AnimationCurve curvaCaduta;

	public ControllerBeyBlade controller;

	public Transform spriteRotazione;

	public Transform ombraSpriteRotazione;

	public float velocitaRotazione;

	public SphereCollider collisore;

	private Rigidbody myRigidbody;

	private Vector3 direzioneCPU;

	private bool morto;

	/// <summary>
	/// Difficulty for computer play; the attribute marks it as shown but not edited in the
	/// inspector.
	/// </summary>
	[ReadOnly]
	public float difficolta;

	private bool inizializzato;
}

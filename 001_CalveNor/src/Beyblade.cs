using System.Collections;
using System.Collections.Generic;
using TirasTools.Libraries;
using UnityEngine;

public class Beyblade : MonoBehaviour
{
	/// <summary>
	/// Waits for the controller to take the mode and the difficulty: against the CPU this top plays
	/// by itself and its joystick is hidden.
	/// </summary>
	private IEnumerator Start()
	{
		myRigidbody = GetComponent<Rigidbody>();
		posizioneIniziale = transform.position;
		yield return new WaitUntil(() => controller.inizializzato);
		difficolta = controller.difficoltaCalcolata;
		if (CPU)
			joystick.gameObject.SetActive(false);
		inizializzato = true;
	}

	/// <summary>
	/// The arena is a bowl: the top is pulled back to its centre, harder the farther it is. While
	/// the round is on it is pushed by its joystick, or by the CPU straight at the other top with
	/// its difficulty's share of the push; its own push takes it no faster than velocitaMassima.
	/// </summary>
	private void FixedUpdate()
	{
		if (!inizializzato || morto)
			return;
		Vector3 versoCentro = controller.transform.position - transform.position;
		versoCentro.z = 0;
		myRigidbody.AddForce(versoCentro * potenzaAttrazioneCentro);
		if (!controller.canTap)
			return;
		Vector3 direzione = joystick.direzione;
		if (CPU)
		{
			direzioneCPU = Avversario.transform.position - transform.position;
			direzioneCPU.z = 0;
			direzione = direzioneCPU = direzioneCPU.normalized * difficolta;
		}
		if (Vector3.Dot(myRigidbody.velocity, direzione.normalized) < velocitaMassima)
			myRigidbody.AddForce(direzione * velocita);
	}

	/// <summary>The top's sprite and its shadow spin.</summary>
	private void Update()
	{
		spriteRotazione.Rotate(0, 0, velocitaRotazione * Time.deltaTime);
		ombraSpriteRotazione.Rotate(0, 0, velocitaRotazione * Time.deltaTime);
	}

	/// <summary>Two tops that meet clang and knock each other back, away from the other.</summary>
	private void OnCollisionEnter(Collision collisione)
	{
		if (morto || collisione.gameObject.GetComponent<Beyblade>() == null)
			return;
		Vector3 normale = collisione.GetContact(0).normal;
		normale.z = 0;
		myRigidbody.AddForce(normale.normalized * potenzaCollisione, ForceMode.Impulse);
		controller.suoniClang.Play();
	}

	/// <summary>
	/// Out of the arena, the top falls below it (away from the camera) along curvaCaduta, over
	/// the curve's time; then both tops come back and the round goes on, unless the game is won.
	/// </summary>
	public void Muori()
	{
		if (morto)
			return;
		morto = true;
		collisore.enabled = false;
		trailRenderer.emitting = false;
		StartCoroutine(Caduta());

		IEnumerator Caduta()
		{
			float durata = curvaCaduta.keys[curvaCaduta.length - 1].time;
			for (float tempo = 0; tempo < durata; tempo += Time.deltaTime)
			{
				Vector3 posizione = transform.position;
				posizione.z = posizioneIniziale.z + curvaCaduta.Evaluate(tempo);
				transform.position = posizione;
				yield return null;
			}
			Rinasci();
			Avversario.Rinasci();
			controller.canTap = !controller.vinto;
		}
	}

	/// <summary>The top back still at its starting point, in the arena again.</summary>
	public void Rinasci()
	{
		morto = false;
		transform.position = posizioneIniziale;
		myRigidbody.velocity = Vector3.zero;
		direzioneCPU = Vector3.zero;
		collisore.enabled = true;
		trailRenderer.Clear();
		trailRenderer.emitting = true;
		difficolta = controller.difficoltaCalcolata;
	}

	private Beyblade Avversario => controller.giocatoreNORD == this ? controller.giocatoreSUD : controller.giocatoreNORD;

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

	private Vector3 posizioneIniziale;
}

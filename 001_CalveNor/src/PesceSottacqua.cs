using System.Collections;
using System.Collections.Generic;
using TarodevController;
using UnityEngine;
using UnityEngine.UI;

public class PesceSottacqua : MonoBehaviour
{
	public void Inizializza()
	{
	}

	public void Update()
	{
	}

	public void Muovi(Vector2 direzione)
	{
	}

	/// <summary>
	/// FixedUpdate runs on the physics timestep, not once per rendered frame, so Rigidbody2D work
	/// here stays in step with the physics engine.
	/// </summary>
	private void FixedUpdate()
	{
	}

	private float PrendiFrequenzaControlloCPU()
	{
		return 0f;
	}

	/// <summary>
	/// Callers that omit the argument search within a distance of 2.
	/// </summary>
	private Transform PrendiCheckPoint(float distanzaMassimaRicerca = 2f)
	{
		return null;
	}

	private void LimitaVelocita()
	{
	}

	/// <summary>
	/// Unity calls this on every physics step while the contact lasts, not just once when it
	/// begins, so damage handling here can run many times per collision.
	/// </summary>
	public void OnCollisionStay2D(Collision2D collisione)
	{
	}

	public void PrendiDanno(int danno, Vector3 posizione, Vector2 posizioneContatto, PesceSottacqua.TipoDanno tipoDanno)
	{
	}

	private IEnumerator PrendiDannoCoroutine(int danno, Vector3 posizione, Vector2 posizioneContatto, PesceSottacqua.TipoDanno tipoDanno)
	{
		return null;
	}

	[Header("SETTAGGI")]
	public float velocitaRotazione;

	public Giocatore giocatore;

	[ReadOnly]
	public int vita;

	public float velocitaAccelerazione;

	public float velocitaMassima;

	public float durataInvicibilitaDanno;

	public float velocitaLampeggia;

	public Color coloreLampeggia;

	public int dannoPirana;

	public int dannoCorallo;

	public float potenzaSbalzo;

	public Vector2 intervalloVelocitaPendolo;

	public float frequenzaControlloCPU;

	private float timerControlloCPU;

	public float distanzaMassimaCheckpoint;

	public Transform checkpointSenzaMeta;

	[Header("RIFERIMENTI")]
	public AudioClip[] suonoBolla;

	public AudioClip[] suonoMorso;

	public AudioClip[] suonoDannoCorallo;

	public ControllerSottacqua controller;

	public Rigidbody2D rigidbodyPesce;

	public Transform pesce;

	public SpriteRenderer spriteCorpo;

	public Pendolo pendoloCoda;

	public Pendolo pendoloCorpo;

	[Header("VARIABILI INTERNE")]
	[ReadOnly]
	public float velocitaAttuale;

	private Vector3 direzioneAttuale;

	private bool isPrendendoDanno;

	/// <summary>
	/// Private and not serialized, so it holds no value until the fish's own code assigns it.
	/// </summary>
	private Color coloreOriginale;

	public enum TipoDanno
	{
		Corallo,
		Pirana
	}
}

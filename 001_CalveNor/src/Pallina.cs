using System;
using System.Collections.Generic;
using UnityEngine;

public class Pallina : MonoBehaviour {
	private void Start() {}
	private void FixedUpdate() {}
	public void Collisione(TipoCollisore tipoCollisione) {}
	private void PallinaCaduta() {}
	private void Servizio(Giocatore giocatore) {}
	private void OnDrawGizmos() {}
	private void PulisciTrail() {}
	/// <summary>
	/// This is an iterator, so it only runs when it is started as a coroutine or enumerated.
	/// </summary>
	private System.Collections.IEnumerator PulisciTrailCoroutine() { return default(System.Collections.IEnumerator); }
	public void Punto(Giocatore giocatore) {}
	[SerializeField]
	[Space]
	[ButtonInspector("Servizio", new object[] {})]
	private bool inspector_bottone_13;
	private Giocatore giocatoreCheServe;
	private Tween tweenPallina;
	private Collider oldColliderToccato;
	private Collider colliderToccato;
	private Collider[] colliderToccati;
	[Header("Stato")][ReadOnly] public Vector3 direzione;
	private Vector3 oldPosizione;
	[ReadOnly] public Vector3 velocita;
	public float tempoAnimazioneIniziale;
	/// <summary>
	/// With Delayed, the inspector commits a new value only on Enter or loss of focus, not on every
	/// keystroke while typing.
	/// </summary>
	[Delayed]
	public float tempoAnimazione;
	/// <summary>
	/// These four points are read in order: start, start handle, end handle, end. This is the
	/// standard layout of a cubic Bezier curve.
	/// </summary>
	[Header("Bezier")]
	public Transform bezierPuntoIniziale;
	public Transform bezierManigliaPuntoIniziale;
	public Transform bezierManigliaPuntoFinale;
	public Transform bezierPuntoFinale;
	private TipoCollisore ultimoCollisoreToccato;
	private CurvaBezier traiettoria;
	[Header("Pallina")]
	[Range(0f, 0.33333334f)]
	public float raggioPallina;
	private Racchetta racchettaCheHaColpito;
	public SortingLayer sortingLayerRacchetta;
	[HideInInspector]
	public bool isServing;
	public float modificatoreDirezione;
	public float modificatoreSpin;
	public float modificatorePotenza;
	public float coefficienteRimbalzo;
	public float altezzaArco;
	public AnimationCurve curvaAnimazione;
	[Header("Punti")]
	public LayerMask layerMaskCollisori;
	[Header("Campo")]
	public Transform puntoCentraleCampoNord;
	public Transform puntoCentraleCampoSud;
	public Transform posizioneServizioNord;
	public Transform posizioneServizioSud;
	[Header("Racchette")]
	public Racchetta racchettaSud;
	public Racchetta racchettaNord;
	public float coordinataPavimento;
	public TrailRenderer trailRenderer;
	public SpriteRenderer spriteBordo;
	public SpriteRenderer spriteInterno;
	public ControllerPingPong controller;
	[Header("Audio")]
	public AudioClip[] suoniPallina;
}
public class Racchetta : MonoBehaviour {
	public Giocatore giocatore;
	[Tooltip("Se spunti qui, la racchetta è manovrata dall'intelligenza artificiale.")]
	public bool CPU;
	[Header("Velocità"), ReadOnly, Tooltip("Velocità di questa racchetta (in questo caso axis rappresentano x e y dello schermo) letta dall'Input Manager")]
	public Vector3 velocita;
	public float velocitaCPU;
	public Vector2 intervalloVelocitaCPU;
	public float lerpVelocitaRacchetta;
	public ControllerPingPong controllerLivello;
	public Racchetta.Parametri parametri;
	[Header("Racchetta")]
	public float altezzaRacchetta;
	public float secondiSuCuiFareIlSampling;
	public float angoloMassimoConsentitoGesture;
	/// <summary>
	/// This starts at -1, a negative value that no real time interval can have.
	/// </summary>
	private float tempoTraSample = -1f;
	private float timerSample;
	public List<Vector3> listaSampleVettoriTiro;
	[Header("Variabili CPU")]
	public Pallina pallina;
	private Transform myTransform;
	private Vector3 oldPosizione;
	[Header("Variabili calcolo tiro"), Tooltip("Numero di campioni usati per calcolare il vettore di tiro.")]
	public int numeroSampleVettoreTiro = 5;
	private Vector3 posizione;
	private Vector3 posizionePallinaCPU;
	private Vector3 offsetCasualeCPU;
	private void Start() {}
	private void FixedUpdate() {}
	public void CPUCaso() {}
	public void CalcolaParametri() {}
	public void OnDrawGizmos() {}
	public void OnRelease(Tocco tocco) {}
	public void OnKeep(Tocco tocco) {}
	public Racchetta.Parametri PrendiParametriCollisione() { return default(Racchetta.Parametri); }
	/// <summary>
	/// Serializable lets Unity show and save this nested class inside the Racchetta component.
	/// </summary>
	[Serializable]
	public class Parametri {
		public float spin;
		public float direzione;
		public float potenza;
		public void Azzera() {}
		public void LogParametri() {}
	}
}

using System;
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using Random = UnityEngine.Random;

public class ControllerRobotArena : ControllerLivello
{
	public float durataRoundMinima;

	public float durataRoundMassima;

	public float durataPausaMinima;

	public float durataPausaMassima;

	[SerializeField]
	private bool inspector_header_10;

	public Robot robotRosso;

	public Robot robotBlu;

	public PoolSystem poolLameRotanti;

	public PoolSystem poolLaser;

	public PoolSystem poolCannoni;

	public Transform posizioneLamaRotanteAltoDestra;

	public Transform posizioneLamaRotanteAltoSinistra;

	public Transform posizioneLamaRotanteBassoSinistra;

	public Transform posizioneLamaRotanteBassoDestra;

	public Transform posizioneLamaRotanteCentrale;

	public Transform posizioneTorrettaAltoDestra;

	public Transform posizioneTorrettaAltoSinistra;

	public Transform posizioneTorrettaBassoDestra;

	public Transform posizioneTorrettaBassoSinistra;

	public Transform posizioneTorrettaAltoCentro;

	public Transform posizioneTorrettaBassoCentro;

	public Transform rotazioneTorrettaLookUp;

	public Transform rotazioneTorrettaLookDown;

	public Transform rotazioneTorrettaLookDownRight;

	public Transform rotazioneTorrettaLookUpRight;

	public Transform rotazioneTorrettaLookUpLeft;

	public Transform rotazioneTorrettaLookDownLeft;

	public List<ControllerRobotArena.SafeZone> listaSafeZone;

	/// <summary>
	/// Where the cannons' shells fly, as children.
	/// </summary>
	public Transform proiettili;

	/// <summary>
	/// The layout's difficulty, read by the laser turrets; none leaves them fixed.
	/// </summary>
	public AutoLayoutSintonizzato general;

	private bool isFinendoRound;

	/// <summary>
	/// Hidden from the Inspector but still public, so other scripts can read or set it at runtime.
	/// </summary>
	[HideInInspector]
	public bool roundAttivo;

	private float timerRound;

	private float sogliaRound;

	private float timerPausaRound;

	private float sogliaPausaRound;

	/// <summary>
	/// The robots' life at the start of each round, as the scene gives it.
	/// </summary>
	private int vitaRobot;

	[SerializeField]
	private bool inspector_bottone_8;

	[SerializeField]
	private bool inspector_bottone_9;

	private bool IsPlaying()
	{
		return this.inizializzato && !this.vinto;
	}

	/// <summary>
	/// Blue's robot drives itself against the CPU; the first round starts after a pause.
	/// </summary>
	public override void Start()
	{
		base.Start();
		this.robotBlu.CPU = this.CPU;
		this.vitaRobot = this.robotRosso.vita;
		this.RendiTutteLeAreeSicure();
		this.timerPausaRound = 0f;
		this.sogliaPausaRound = Random.Range(this.durataPausaMinima, this.durataPausaMassima);
	}

	/// <summary>
	/// A round lasts between durataRoundMinima and durataRoundMassima seconds, the pause after it
	/// between durataPausaMinima and durataPausaMassima.
	/// </summary>
	private void Update()
	{
		if (!this.IsPlaying() || this.isFinendoRound)
		{
			return;
		}
		if (this.roundAttivo)
		{
			this.timerRound += Time.deltaTime;
			if (this.timerRound >= this.sogliaRound)
			{
				this.FinisciRound();
			}
		}
		else
		{
			this.timerPausaRound += Time.deltaTime;
			if (this.timerPausaRound >= this.sogliaPausaRound)
			{
				this.IniziaRound();
			}
		}
	}

	/// <summary>
	/// Every zone is safe, and shown, between rounds.
	/// </summary>
	private void RendiTutteLeAreeSicure()
	{
		foreach (ControllerRobotArena.SafeZone zona in this.listaSafeZone)
		{
			zona.sicura = true;
			zona.posizione.gameObject.SetActive(true);
		}
	}

	/// <summary>
	/// The robots get their life back and the round's blades, lasers and cannons appear; the
	/// zones none of them reaches stay safe, and shown.
	/// </summary>
	public void IniziaRound()
	{
		if (this.roundAttivo || this.isFinendoRound)
		{
			return;
		}
		this.RendiTutteLeAreeSicure();
		this.robotRosso.vita = this.vitaRobot;
		this.robotBlu.vita = this.vitaRobot;
		this.timerRound = 0f;
		this.sogliaRound = Random.Range(this.durataRoundMinima, this.durataRoundMassima);
		this.roundAttivo = true;
		this.SpawnaLameRotanti();
		this.SpawnaLaser();
		this.SpawnaCannoni();
	}

	/// <summary>
	/// One laser of a type drawn at random, and a second of another type as often as the
	/// difficulty says; so for the cannons and the blades.
	/// </summary>
	public void SpawnaLaser()
	{
		List<TorrettaLaser.TipoLaser> tipi = new List<TorrettaLaser.TipoLaser>((TorrettaLaser.TipoLaser[])Enum.GetValues(typeof(TorrettaLaser.TipoLaser)));
		int numero = Random.value < this.difficoltaCalcolata ? 2 : 1;
		for (int i = 0; i < numero; i++)
		{
			int indice = Random.Range(0, tipi.Count);
			this.CreaLaser(tipi[indice]);
			tipi.RemoveAt(indice);
		}
	}

	public void SpawnaCannoni()
	{
		List<TorrettaLaser.TipoLaser> tipi = new List<TorrettaLaser.TipoLaser>((TorrettaLaser.TipoLaser[])Enum.GetValues(typeof(TorrettaLaser.TipoLaser)));
		int numero = Random.value < this.difficoltaCalcolata ? 2 : 1;
		for (int i = 0; i < numero; i++)
		{
			int indice = Random.Range(0, tipi.Count);
			this.CreaCannone(tipi[indice]);
			tipi.RemoveAt(indice);
		}
	}

	public void SpawnaLameRotanti()
	{
		List<LamaRotante.TipoLamaRotante> tipi = new List<LamaRotante.TipoLamaRotante>((LamaRotante.TipoLamaRotante[])Enum.GetValues(typeof(LamaRotante.TipoLamaRotante)));
		int numero = Random.value < this.difficoltaCalcolata ? 2 : 1;
		for (int i = 0; i < numero; i++)
		{
			int indice = Random.Range(0, tipi.Count);
			this.CreaLama(tipi[indice]);
			tipi.RemoveAt(indice);
		}
	}

	/// <summary>
	/// A blade reaches as far as its blades' collider once they are out (at their full size, 1).
	/// </summary>
	private void CreaLama(LamaRotante.TipoLamaRotante tipo)
	{
		Vector3 posizione = this.PosizioneLama(tipo);
		if (this.PrendiLameRotantiAttive().Exists((LamaRotante lama) => Vector2.Distance(lama.transform.position, posizione) < 0.01f))
		{
			return;
		}
		GameObject oggetto = this.poolLameRotanti.Istanzia(0, posizione, Quaternion.identity);
		if (oggetto == null)
		{
			return;
		}
		LamaRotante lamaRotante = oggetto.GetComponent<LamaRotante>();
		CircleCollider2D collider = lamaRotante.lame.GetComponentInChildren<CircleCollider2D>(true);
		if (!this.MinacciaZone(posizione, Vector3.zero, 0f, collider.radius))
		{
			oggetto.SetActive(false);
			return;
		}
		lamaRotante.Inizializza(this);
	}

	/// <summary>
	/// A laser reaches along its turret's forward for scalaMassimaRaggio, as wide as its beam's
	/// collider; it takes a turret's place only where neither a laser nor a cannon is.
	/// </summary>
	private void CreaLaser(TorrettaLaser.TipoLaser tipoLaser)
	{
		Vector3 posizione = this.PosizioneLaser(tipoLaser);
		if (this.PrendiLaserAttivi().Exists((TorrettaLaser laser) => Vector2.Distance(laser.transform.position, posizione) < 0.01f) || this.PrendiCannoniAttivi().Exists((TorrettaCannone cannone) => Vector2.Distance(cannone.transform.position, posizione) < 0.01f))
		{
			return;
		}
		Quaternion rotazione = this.RotazioneTorretta(tipoLaser);
		GameObject oggetto = this.poolLaser.Istanzia(0, posizione, rotazione);
		if (oggetto == null)
		{
			return;
		}
		oggetto.transform.rotation = rotazione;
		TorrettaLaser torretta = oggetto.GetComponent<TorrettaLaser>();
		BoxCollider2D raggio = torretta.raggio.GetComponentInChildren<BoxCollider2D>(true);
		if (!this.MinacciaZone(posizione, rotazione * Vector3.forward, torretta.scalaMassimaRaggio, raggio.size.x / 2f))
		{
			oggetto.SetActive(false);
			return;
		}
		torretta.Inizializza(this, tipoLaser);
	}

	/// <summary>
	/// Cannons take a TorrettaLaser.TipoLaser rather than a type of their own, so they use the same
	/// set of placement types as the laser turrets.
	/// </summary>
	private void CreaCannone(TorrettaLaser.TipoLaser tipoLaser)
	{
		Vector3 posizione = this.PosizioneLaser(tipoLaser);
		if (this.PrendiLaserAttivi().Exists((TorrettaLaser laser) => Vector2.Distance(laser.transform.position, posizione) < 0.01f) || this.PrendiCannoniAttivi().Exists((TorrettaCannone cannone) => Vector2.Distance(cannone.transform.position, posizione) < 0.01f))
		{
			return;
		}
		Quaternion rotazione = this.RotazioneTorretta(tipoLaser);
		GameObject oggetto = this.poolCannoni.Istanzia(0, posizione, rotazione);
		if (oggetto == null)
		{
			return;
		}
		oggetto.transform.rotation = rotazione;
		TorrettaCannone torretta = oggetto.GetComponent<TorrettaCannone>();
		// A shell flies on along the cannon's forward, as wide as its collider.
		CircleCollider2D proiettile = torretta.prefabProiettile.GetComponent<CircleCollider2D>();
		if (!this.MinacciaZone(posizione, rotazione * Vector3.forward, Mathf.Infinity, proiettile.radius * proiettile.transform.localScale.x))
		{
			oggetto.SetActive(false);
			return;
		}
		torretta.Inizializza(this, tipoLaser);
	}

	/// <summary>
	/// Marks as not safe, and hides, the safe zones that a hazard reaches: those nearer than
	/// larghezza, plus the zone's own radius (half its scale), to the segment from origine along
	/// direzione for lunghezza (a point, for a blade). If that would leave no zone safe, nothing
	/// is marked and the answer is false: the hazard is not to be made.
	/// </summary>
	private bool MinacciaZone(Vector3 origine, Vector3 direzione, float lunghezza, float larghezza)
	{
		List<ControllerRobotArena.SafeZone> sicure = this.listaSafeZone.FindAll((ControllerRobotArena.SafeZone zona) => zona.sicura);
		List<ControllerRobotArena.SafeZone> minacciate = sicure.FindAll(delegate (ControllerRobotArena.SafeZone zona)
		{
			Vector3 punto = zona.posizione.position;
			Vector3 vicino = origine + direzione.normalized * Mathf.Clamp(Vector3.Dot(punto - origine, direzione.normalized), 0f, lunghezza);
			return Vector2.Distance(punto, vicino) < larghezza + zona.posizione.lossyScale.x / 2f;
		});
		if (minacciate.Count == sicure.Count)
		{
			return false;
		}
		foreach (ControllerRobotArena.SafeZone zona in minacciate)
		{
			zona.sicura = false;
			zona.posizione.gameObject.SetActive(false);
		}
		return true;
	}

	public void FinisciRound()
	{
		if (!this.roundAttivo || this.isFinendoRound)
		{
			return;
		}
		this.isFinendoRound = true;
		base.StartCoroutine(this.FinisciRoundCoroutine());
	}

	private List<TorrettaLaser> PrendiLaserAttivi()
	{
		return this.poolLaser.pezziInGioco.ConvertAll<TorrettaLaser>((GameObject pezzo) => pezzo.GetComponent<TorrettaLaser>());
	}

	private List<TorrettaCannone> PrendiCannoniAttivi()
	{
		return this.poolCannoni.pezziInGioco.ConvertAll<TorrettaCannone>((GameObject pezzo) => pezzo.GetComponent<TorrettaCannone>());
	}

	private List<LamaRotante> PrendiLameRotantiAttive()
	{
		return this.poolLameRotanti.pezziInGioco.ConvertAll<LamaRotante>((GameObject pezzo) => pezzo.GetComponent<LamaRotante>());
	}

	/// <summary>
	/// An IEnumerator method runs as a Unity coroutine only when it is passed to StartCoroutine.
	/// The robot left with more life scores (the survivor, when the other is destroyed; nobody
	/// on equal life); the hazards go, and once they are gone the pause starts.
	/// </summary>
	private IEnumerator FinisciRoundCoroutine()
	{
		this.roundAttivo = false;
		if (this.robotRosso.vita != this.robotBlu.vita)
		{
			this.AumentaPunteggioGiocatore((this.robotRosso.vita > this.robotBlu.vita) ? this.robotRosso.giocatore : this.robotBlu.giocatore);
		}
		float attesa = 0f;
		foreach (TorrettaLaser laser in this.PrendiLaserAttivi())
		{
			laser.Spegni();
			attesa = Mathf.Max(attesa, laser.velocitaAccensione + laser.animazioneUscita.length);
		}
		foreach (TorrettaCannone cannone in this.PrendiCannoniAttivi())
		{
			cannone.Spegni();
		}
		foreach (LamaRotante lama in this.PrendiLameRotantiAttive())
		{
			lama.Scompari();
			attesa = Mathf.Max(attesa, 1f / lama.velocitaUscitaLame);
		}
		yield return new WaitForSeconds(attesa);
		this.poolLaser.DisattivaTutti();
		this.poolCannoni.DisattivaTutti();
		this.poolLameRotanti.DisattivaTutti();
		this.RendiTutteLeAreeSicure();
		this.timerPausaRound = 0f;
		this.sogliaPausaRound = Random.Range(this.durataPausaMinima, this.durataPausaMassima);
		this.isFinendoRound = false;
	}

	private Vector3 PosizioneLama(LamaRotante.TipoLamaRotante tipoLama)
	{
		switch (tipoLama)
		{
			case LamaRotante.TipoLamaRotante.AltoSinistra:
				return this.posizioneLamaRotanteAltoSinistra.position;
			case LamaRotante.TipoLamaRotante.AltoDestra:
				return this.posizioneLamaRotanteAltoDestra.position;
			case LamaRotante.TipoLamaRotante.BassoSinistra:
				return this.posizioneLamaRotanteBassoSinistra.position;
			case LamaRotante.TipoLamaRotante.BassoDestra:
				return this.posizioneLamaRotanteBassoDestra.position;
			default:
				return this.posizioneLamaRotanteCentrale.position;
		}
	}

	/// <summary>
	/// The movable ones down the sides (from the top left, from the bottom right), the diagonal
	/// ones from the four corners, the central ones from the middle of the top and of the bottom.
	/// </summary>
	private Vector3 PosizioneLaser(TorrettaLaser.TipoLaser tipo)
	{
		switch (tipo)
		{
			case TorrettaLaser.TipoLaser.MovibileAlto:
			case TorrettaLaser.TipoLaser.DiagonaleAlto:
				return this.posizioneTorrettaAltoSinistra.position;
			case TorrettaLaser.TipoLaser.MovibileBasso:
			case TorrettaLaser.TipoLaser.DiagonaleBassoDestra:
				return this.posizioneTorrettaBassoDestra.position;
			case TorrettaLaser.TipoLaser.DiagonaleBasso:
				return this.posizioneTorrettaBassoSinistra.position;
			case TorrettaLaser.TipoLaser.DiagonaleAltoDestra:
				return this.posizioneTorrettaAltoDestra.position;
			case TorrettaLaser.TipoLaser.CentroAlto:
				return this.posizioneTorrettaAltoCentro.position;
			default:
				return this.posizioneTorrettaBassoCentro.position;
		}
	}

	/// <summary>
	/// Facing is chosen by the same TipoLaser value that PosizioneLaser uses, so a turret's
	/// position and rotation come from one type.
	/// </summary>
	private Quaternion RotazioneTorretta(TorrettaLaser.TipoLaser tipo)
	{
		switch (tipo)
		{
			case TorrettaLaser.TipoLaser.MovibileAlto:
			case TorrettaLaser.TipoLaser.CentroAlto:
				return this.rotazioneTorrettaLookDown.rotation;
			case TorrettaLaser.TipoLaser.MovibileBasso:
			case TorrettaLaser.TipoLaser.CentroBasso:
				return this.rotazioneTorrettaLookUp.rotation;
			case TorrettaLaser.TipoLaser.DiagonaleAlto:
				return this.rotazioneTorrettaLookDownRight.rotation;
			case TorrettaLaser.TipoLaser.DiagonaleBasso:
				return this.rotazioneTorrettaLookUpRight.rotation;
			case TorrettaLaser.TipoLaser.DiagonaleAltoDestra:
				return this.rotazioneTorrettaLookDownLeft.rotation;
			default:
				return this.rotazioneTorrettaLookUpLeft.rotation;
		}
	}

	/// <summary>
	/// Plays a sound of the arena's pieces through the AudioManager.
	/// </summary>
	public void playSound(AudioClip suono, float volume, bool attendiFine, float pitch)
	{
		suono.Play(pitch, 0f, volume, 0, attendiFine);
	}

	public ControllerRobotArena()
	{
	}

	/// <summary>
	/// Marked Serializable so the listaSafeZone entries can be edited in the Unity Inspector; each
	/// entry pairs a Transform with a flag saying whether that spot is safe.
	/// </summary>
	[Serializable]
	public class SafeZone
	{
		public bool sicura;

		public Transform posizione;
	}
}

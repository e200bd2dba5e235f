using System;
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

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

	[SerializeField]
	private bool inspector_bottone_8;

	[SerializeField]
	private bool inspector_bottone_9;

	private bool IsPlaying()
	{
		return default(bool);
	}

	public override void Start()
	{
	}

	private void Update()
	{
	}

	private void RendiTutteLeAreeSicure()
	{
	}

	public void IniziaRound()
	{
	}

	public void SpawnaLaser()
	{
	}

	public void SpawnaCannoni()
	{
	}

	public void SpawnaLameRotanti()
	{
	}

	private void CreaLama(LamaRotante.TipoLamaRotante tipo)
	{
	}

	private void CreaLaser(TorrettaLaser.TipoLaser tipoLaser)
	{
	}

	/// <summary>
	/// Cannons take a TorrettaLaser.TipoLaser rather than a type of their own, so they use the same
	/// set of placement types as the laser turrets.
	/// </summary>
	private void CreaCannone(TorrettaLaser.TipoLaser tipoLaser)
	{
	}

	public void FinisciRound()
	{
	}

	private List<TorrettaLaser> PrendiLaserAttivi()
	{
		return null;
	}

	private List<TorrettaCannone> PrendiCannoniAttivi()
	{
		return null;
	}

	private List<LamaRotante> PrendiLameRotantiAttive()
	{
		return null;
	}

	/// <summary>
	/// An IEnumerator method runs as a Unity coroutine only when it is passed to StartCoroutine.
	/// </summary>
	private IEnumerator FinisciRoundCoroutine()
	{
		return null;
	}

	private Vector3 PosizioneLama(LamaRotante.TipoLamaRotante tipoLama)
	{
		return default(Vector3);
	}

	private Vector3 PosizioneLaser(TorrettaLaser.TipoLaser tipo)
	{
		return default(Vector3);
	}

	/// <summary>
	/// Facing is chosen by the same TipoLaser value that PosizioneLaser uses, so a turret's
	/// position and rotation come from one type.
	/// </summary>
	private Quaternion RotazioneTorretta(TorrettaLaser.TipoLaser tipo)
	{
		return default(Quaternion);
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

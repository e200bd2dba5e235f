using UnityEngine;

public class CPU_Basket : MonoBehaviour
{
	private void Start()
	{
	}

	public void Inizializza()
	{
	}

	private void Update()
	{
	}

	private void PrendiPalla()
	{
	}

	private void Lancia()
	{
	}

	private bool IsInVantaggio()
	{
		return default(bool);
	}

	private bool IsInSvantaggio()
	{
		return default(bool);
	}

	private bool IsInPareggio()
	{
		return default(bool);
	}

	/// <summary>
	/// Match controller that the score checks below compare against.
	/// </summary>
	[Header("Controllo sulle dinamiche del torneo sul minicampo")]
	public ControllerBasket controller;

	public Camera telecamera;

	public Touchable touchablePalla;

	public Transform canestroRosso;

	private Transform myTrans;

	private Tocco tocco;

	private float timerCanPrenderePalla;

	private Vector3 posizioneIniziale;

	/// <summary>
	/// Serialized but read-only, so whether the ball is held can be watched in the Inspector.
	/// </summary>
	[ReadOnly]
	[SerializeField]
	private bool pallaPresa;

	private float velocitaConCuiPrendePalla;
}

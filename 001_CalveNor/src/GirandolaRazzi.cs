using System.Collections;
using UnityEngine;

public class GirandolaRazzi : MonoBehaviour
{
	public void InizializzaCPU()
	{
	}

	private void Start()
	{
	}

	private void Update()
	{
	}

	private IEnumerator CPUPremiCoroutine()
	{
		return null;
	}

	public void InterrompiCoroutine()
	{
	}

	public void Premi()
	{
	}

	/// <summary>
	/// A delay of zero is the default.
	/// </summary>
	public void CreaRazzo(float delay = 0f)
	{
	}

	private IEnumerator CreaRazzoCoroutine(float delay = 0f)
	{
		return null;
	}

	public void SpawnaDrago()
	{
	}

	public void DragoScomparso()
	{
	}

	public void MuroColpito()
	{
	}

	public GirandolaRazzi Avversario()
	{
		return null;
	}

	public Giocatore giocatore;

	public float velocitaGirandola;

	/// <summary>
	/// The header text shows in the inspector above this field.
	/// </summary>
	[Header("PUOI METTERE IN VISTA E DA FERMO UN RAZZO (CON BLOCCATO ON), POI LO SPOSTI DOPO")]
	public GameObject touchable;

	public DragoCinese drago;

	public ControllerFireworks controllerFireworks;

	public GameObject muro;

	public Transform girandola;

	public Transform container;

	public Transform incavo;

	public Transizione spriteDanno;

	public Razzo razzo;

	public AudioClip suonoColpito;

	[Header("Posizioni")]
	public Transform posizioneDragoSpawn;

	public Transform posizioneDragoDisattivato;

	private bool isRazzoDisponibile;

	private bool isCreandoRazzo;

	private bool isDragoAttivo;

	private bool cpu;

	private bool isSparando;

	/// <summary>
	/// Kept public but hidden from the inspector so other components can read or stop the running
	/// coroutine.
	/// </summary>
	[HideInInspector]
	public Coroutine coroutineCPU;

	/// <summary>
	/// The ButtonInspector attribute draws this bool as an inspector button; EnableInPlayMode
	/// restricts that button to Play mode.
	/// </summary>
	[ButtonInspector]
	[EnableInPlayMode]
	[SerializeField]
	private bool inspector_bottone_18;
}

using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.UI;
using UnityEngine.Video;

public class ControllerSottacqua : ControllerLivello
{
	/// <summary>
	/// Overrides the ControllerLivello start-up, so Unity calls this version.
	/// </summary>
	public override void Start()
	{
	}

	public void CreaBlocco()
	{
	}

	public void RandomizzaPirana()
	{
	}

	public void Update()
	{
	}

	/// <summary>
	/// LateUpdate runs after every object's Update for the frame, including both fish.
	/// </summary>
	public void LateUpdate()
	{
	}

	[Header("SETTAGGI")]
	public float velocitaMovimentoCamera;

	public int vitaMassima;

	public float distanzaBlocchi;

	public int numeroBlocchiConsecutiviDaCreare;

	public float secondiPerDifficoltaMassima;

	public Vector2 intervalloVelocitaCamera;

	public float frequenzaControlloCPUEasy;

	public float frequenzaControlloCPUMedium;

	public float frequenzaControlloCPUHard;

	public AnimationCurve curvaVelocitaCamera;

	[ReadOnly]
	public float timerGioco;

	[ReadOnly]
	public float difficoltaPercorso;

	[Header("RIFERIMENTI")]
	public Transform containerBolle;

	public PesceSottacqua pesceRosso;

	public PesceSottacqua pesceBlu;

	public Transform containerCamera;

	public Transform posizioneBordoSinistro;

	public Shaker shakerCamera;

	public Muovi[] listaMovimentoPirana;

	public Transform containerBlocchi;

	public GameObject[] prefabBlocchiFacili;

	public GameObject[] prefabBlocchiMedi;

	public GameObject[] prefabBlocchiDifficili;

	/// <summary>
	/// Not serialized, so every play session starts this count at zero.
	/// </summary>
	private int blocchiCreati;

	public Vector3 spawnerBlocchi;

	[SerializeField]
	[ButtonInspector]
	private bool inspector_bottone_12;
}

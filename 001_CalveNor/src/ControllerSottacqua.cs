using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.UI;
using UnityEngine.Video;

public class ControllerSottacqua : ControllerLivello
{
	/// <summary>
	/// Overrides the ControllerLivello start-up, so Unity calls this version. The mode and the
	/// difficulty come first, then both fish, then the first blocks of the course one after the
	/// other.
	/// </summary>
	public override void Start()
	{
		base.Start();
		pesceRosso.Inizializza();
		pesceBlu.Inizializza();
		for (int i = 0; i < numeroBlocchiConsecutiviDaCreare; i++)
			CreaBlocco();
	}

	/// <summary>
	/// The first block goes to spawnerBlocchi, each next one distanzaBlocchi behind the newest;
	/// the easy, medium or hard prefabs by the third of the course's difficulty reached.
	/// </summary>
	public void CreaBlocco()
	{
		GameObject[] prefab = difficoltaPercorso < 1f / 3f ? prefabBlocchiFacili : difficoltaPercorso < 2f / 3f ? prefabBlocchiMedi : prefabBlocchiDifficili;
		Vector3 posizione = spawnerBlocchi;
		if (containerBlocchi.childCount > 0)
			posizione.x = containerBlocchi.GetChild(containerBlocchi.childCount - 1).position.x + distanzaBlocchi;
		GameObject blocco = Instantiate(prefab[Random.Range(0, prefab.Length)], posizione, Quaternion.identity, containerBlocchi);
		blocco.name = "Blocco" + blocchiCreati;
		blocco.SetActive(true);
		blocco.GetComponent<BloccoOstacoliSottacqua>().InizializzaBlocco(posizioneBordoSinistro, difficoltaPercorso, containerBolle);
		listaMovimentoPirana = blocco.GetComponentsInChildren<Muovi>();
		RandomizzaPirana();
		blocchiCreati++;
	}

	/// <summary>
	/// The new block's piranhas set off, each from its own point of its swim.
	/// </summary>
	public void RandomizzaPirana()
	{
		foreach (Muovi pirana in listaMovimentoPirana)
		{
			pirana.offsetAnimazione = Random.value;
			pirana.PlayOneShot();
		}
	}

	/// <summary>
	/// While the race is on, the course grows harder over secondiPerDifficoltaMassima, the camera
	/// scrolls right faster along curvaVelocitaCamera, and a block that went is replaced.
	/// </summary>
	public void Update()
	{
		if (!inizializzato || !canTap)
			return;
		timerGioco += Time.deltaTime;
		difficoltaPercorso = Mathf.Clamp01(timerGioco / secondiPerDifficoltaMassima);
		velocitaMovimentoCamera = Mathf.Lerp(intervalloVelocitaCamera.x, intervalloVelocitaCamera.y, curvaVelocitaCamera.Evaluate(difficoltaPercorso));
		containerCamera.position += Vector3.right * velocitaMovimentoCamera * Time.deltaTime;
		if (containerBlocchi.childCount < numeroBlocchiConsecutiviDaCreare)
			CreaBlocco();
	}

	/// <summary>
	/// LateUpdate runs after every object's Update for the frame, including both fish. A fish
	/// left behind the screen's left edge, or out of life, ends the race: the other one scores.
	/// </summary>
	public void LateUpdate()
	{
		if (!inizializzato || !canTap)
			return;
		bool rossoPerso = pesceRosso.vita <= 0 || pesceRosso.transform.position.x < posizioneBordoSinistro.position.x;
		bool bluPerso = pesceBlu.vita <= 0 || pesceBlu.transform.position.x < posizioneBordoSinistro.position.x;
		if (!rossoPerso && !bluPerso)
			return;
		canTap = false;
		AumentaPunteggioGiocatore(rossoPerso ? Giocatore.BLU : Giocatore.ROSSO);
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

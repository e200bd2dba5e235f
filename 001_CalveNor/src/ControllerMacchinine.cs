using UnityEngine;
using UnityEngine.SceneManagement;

public class ControllerMacchinine : ControllerLivello
{
	[SerializeField]
	private bool inspector_header_7;

	public int numeroCheckPoint;

	public WaypointMacchinina[] listaWaypoint;

	public Macchinina macchininaBlu;

	public Macchinina macchininaRossa;

	public AudioClip suonoGiroCompletato;

	/// <summary>The controls of red (A) and of blue (B), turned to their car's heading.</summary>
	public Controlli controlliA;

	public Controlli controlliB;

	/// <summary>The start's "go" sign, taken away when a car is put back on the track.</summary>
	public GameObject canvaGo;

	public override void Start()
	{
		base.Start();
		// The start-menu delay is twice the base value for this level.
		this.timeToStartMenu *= 2f;
		foreach (SpriteRenderer spriteRenderer in GameManager.instance.livelloCorrente.itemImbustati)
		{
			spriteRenderer.sprite = GameManager.instance.mazzetto.ottieniCartolina(Giocatore.C);
		}
	}

	/// <summary>
	/// Blue's car is the CPU's in a game against the CPU, as fast as its difficulty; the cars record
	/// their top speed and both head from waypoint 0 for waypoint 1.
	/// </summary>
	public override void Inizializza()
	{
		base.Inizializza();
		this.macchininaBlu.CPU = this.CPU;
		if (this.CPU)
		{
			this.macchininaBlu.velocitaMassima *= this.difficoltaCalcolata;
		}
		this.macchininaRossa.Inizializza();
		this.macchininaBlu.Inizializza();
		this.PrendiWaypoint();
	}

	/// <summary>
	/// Each call returns the next number: 1, then 2, and so on. The counter persists until
	/// numeroCheckPoint is reset.
	/// </summary>
	public int PrendiNumeroCheckPoint()
	{
		this.numeroCheckPoint++;
		return this.numeroCheckPoint;
	}

	/// <summary>
	/// Re-arms every waypoint and points both cars at waypoint 1, after waypoint 0.
	/// </summary>
	public void PrendiWaypoint()
	{
		WaypointMacchinina[] array = this.listaWaypoint;
		for (int i = 0; i < array.Length; i++)
		{
			array[i].attivato = true;
		}
		this.macchininaBlu.ultimoWaypointToccato = 0;
		this.macchininaBlu.waypointDaRaggiungere = 1;
		this.macchininaRossa.ultimoWaypointToccato = 0;
		this.macchininaRossa.waypointDaRaggiungere = 1;
	}

	public void GiroCompletato(Giocatore giocatore)
	{
		if (this.suonoGiroCompletato != null)
		{
			GameManager.instance.audioManager.SuonaEffetto(this.suonoGiroCompletato, 1f, 0f);
		}
	}

	private void Vittoria(Giocatore giocatore)
	{
		GameManager.instance.PassaVittoria(giocatore);
	}
}

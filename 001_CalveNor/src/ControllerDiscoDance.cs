using UnityEngine;

public class ControllerDiscoDance : ControllerLivello
{
	public override void Start()
	{
	}

	public void PoolInizializzato()
	{
	}

	public override void Inizializza()
	{
	}

	private void Update()
	{
	}

	public void CreaNota()
	{
	}

	public void ImpostaRitmo(float ritmo)
	{
	}

	public void AggiornaRitmo()
	{
	}

	private void FineCanzone()
	{
	}

	private System.Collections.IEnumerator FineCanzoneCoroutine()
	{
        return null;
	}

	public void Punto(Giocatore giocatore)
	{
	}

	public void Errore(Giocatore giocatore)
	{
	}

	public void Vittoria(Giocatore giocatore)
	{
	}

	public ControllerDiscoDance()
	{
	}

	[RangeStackable]
	[OnValueChanged]
	public float ritmo;

	public float velocitaAumentoRitmo;

	[ReadOnly]
	public float velocitaNote;

	[ReadOnly]
	public float intervalloSpawnNote;

	public float coordinataNotaPersa;

	/// <summary>
	/// Each Vector2 below stores a pair of bounds, as x and y, for one quantity that follows the
	/// rhythm.
	/// </summary>
	[Header("Limiti storytelling")]
	public Vector2 limitiVelocitaNote;

	public Vector2 limitiVelocitaBallerino;

	public Vector2 limitiPitchMusica;

	public Vector2 limitiTempoLuccichio;

	public Vector2 limitiScalaAltoparlante;

	public Vector2 limitiIntervalloSpawnNote;

	[Header("Riferimenti")]
	public AudioSource musica;

	public SpriteGroup pavimento;

	public GiocatoreDiscoDance giocatoreRosso;

	public GiocatoreDiscoDance giocatoreBlu;

	public Altoparlante altoparlanteDestra;

	public Altoparlante altoparlanteSinistra;

	[SerializeField]
	[ButtonInspector]
	private bool inspector_bottone_18;

	/// <summary>
	/// Counts the pools reported ready so far; tuttiPoolInizializzati is the flag kept for all of
	/// them.
	/// </summary>
	private int poolInizializzati;

	[ReadOnly]
	public bool tuttiPoolInizializzati;

	[HideInInspector]
	public float deltaTime;

	private float tempoLuccichio;

	private float modificatoreLuccichio;

	private float velocitaScalaAltoparlanti;

	private float timerSpawnNote;

	/// <summary>
	/// Song-end flag, kept apart from the round counter below.
	/// </summary>
	private bool isCanzoneFinita;

	private int round;
}

using UnityEngine;

public class ControllerDiscoDance : ControllerLivello
{
	/// <summary>
	/// The mode and the difficulty chosen on the menu, then Inizializza: the song starts.
	/// </summary>
	public override void Start()
	{
		base.Start();
	}

	/// <summary>
	/// Each of the four pools of notes (red and blue, of each of the two speakers) calls this once
	/// it has made its notes, after its speaker has taken them; once all four have, every note gets
	/// its dancer and colour, and the notes may come.
	/// </summary>
	public void PoolInizializzato()
	{
		poolInizializzati++;
		if (poolInizializzati < 4)
			return;
		foreach (Altoparlante altoparlante in new[] { altoparlanteSinistra, altoparlanteDestra })
		{
			foreach (NotaDiscoDance nota in altoparlante.noteRosse)
				nota.Inizializza(Giocatore.ROSSO, giocatoreRosso.coloreRosso);
			foreach (NotaDiscoDance nota in altoparlante.noteBlu)
				nota.Inizializza(Giocatore.BLU, giocatoreBlu.coloreBlu);
		}
		tuttiPoolInizializzati = true;
	}

	/// <summary>
	/// The dancers take their pads, the rhythm starts from ritmo and the song plays; the first
	/// notes come one interval after the pools are ready.
	/// </summary>
	public override void Inizializza()
	{
		giocatoreRosso.Inizializza();
		giocatoreBlu.Inizializza();
		isCanzoneFinita = false;
		timerSpawnNote = 0f;
		ImpostaRitmo(ritmo);
		musica.Play();
	}

	/// <summary>
	/// While the song plays the rhythm rises, the floor glitters, a note for each dancer comes out
	/// of the speakers at each beat (intervalloSpawnNote) and the notes on their way go on: red's
	/// down from the speakers to red's pads, blue's up to blue's; one below -coordinataNotaPersa
	/// (red's) or above it (blue's) has passed its pad untaken and is an error. The song over,
	/// FineCanzone.
	/// </summary>
	private void Update()
	{
		if (!inizializzato || !tuttiPoolInizializzati || vinto)
			return;
		deltaTime = Time.deltaTime;

		if (!isCanzoneFinita)
		{
			ImpostaRitmo(ritmo + velocitaAumentoRitmo * deltaTime);
			timerSpawnNote += deltaTime;
			if (timerSpawnNote >= intervalloSpawnNote)
			{
				timerSpawnNote = 0f;
				CreaNota();
			}
			if (!musica.isPlaying)
				FineCanzone();
		}

		modificatoreLuccichio += deltaTime / tempoLuccichio;
		pavimento.SetAlfa(Mathf.Lerp(0.5f, 1f, Mathf.Abs(Mathf.Sin(modificatoreLuccichio * Mathf.PI))));

		foreach (NotaDiscoDance nota in NoteInViaggio())
		{
			nota.transform.position += (nota.giocatore == Giocatore.ROSSO ? Vector3.down : Vector3.up) * velocitaNote * deltaTime;
			if (Mathf.Abs(nota.transform.position.y) > coordinataNotaPersa)
			{
				nota.Disattiva();
				Errore(nota.giocatore);
			}
		}
	}

	/// <summary>
	/// A beat: a note for each dancer, each from the speaker of a side drawn at random, which
	/// thumps; the note heads for that dancer's pad on the same side.
	/// </summary>
	public void CreaNota()
	{
		foreach (RitmoNote colore in new[] { RitmoNote.ROSSO, RitmoNote.BLU })
		{
			Altoparlante altoparlante = Random.value < 0.5f ? altoparlanteSinistra : altoparlanteDestra;
			ritmoNote = colore;
			altoparlante.CreaNota();
			foreach (NotaDiscoDance nota in colore == RitmoNote.ROSSO ? altoparlante.noteRosse : altoparlante.noteBlu)
			{
				if (nota.gameObject.activeSelf && !nota.attivo && !nota.identificata)
					nota.Parti();
			}
			if (altoparlante.scriptPulsazione != null)
				altoparlante.scriptPulsazione.PlayOneShot();
		}
	}

	public void ImpostaRitmo(float ritmo)
	{
		this.ritmo = Mathf.Clamp01(ritmo);
		AggiornaRitmo();
	}

	/// <summary>
	/// Everything that follows the rhythm takes its place between its limiti, from x at rhythm 0
	/// to y at rhythm 1: the notes' speed and the time between them, the dancers' speed, the
	/// song's pitch, the floor's glitter and how far the speakers swell on a beat, a thump that
	/// lasts a beat.
	/// </summary>
	public void AggiornaRitmo()
	{
		velocitaNote = Mathf.Lerp(limitiVelocitaNote.x, limitiVelocitaNote.y, ritmo);
		intervalloSpawnNote = Mathf.Lerp(limitiIntervalloSpawnNote.x, limitiIntervalloSpawnNote.y, ritmo);
		musica.pitch = Mathf.Lerp(limitiPitchMusica.x, limitiPitchMusica.y, ritmo);
		tempoLuccichio = Mathf.Lerp(limitiTempoLuccichio.x, limitiTempoLuccichio.y, ritmo);
		float velocitaBallerino = Mathf.Lerp(limitiVelocitaBallerino.x, limitiVelocitaBallerino.y, ritmo);
		foreach (GiocatoreDiscoDance ballerino in new[] { giocatoreRosso, giocatoreBlu })
		{
			if (ballerino.animatorBallerino != null)
				ballerino.animatorBallerino.speed = velocitaBallerino;
		}
		velocitaScalaAltoparlanti = 1f / intervalloSpawnNote;
		float scalaAltoparlante = Mathf.Lerp(limitiScalaAltoparlante.x, limitiScalaAltoparlante.y, ritmo);
		foreach (Altoparlante altoparlante in new[] { altoparlanteSinistra, altoparlanteDestra })
		{
			if (altoparlante.scriptPulsazione == null)
				continue;
			altoparlante.scriptPulsazione.scalaFinale = Vector3.one * scalaAltoparlante;
			altoparlante.scriptPulsazione.offsetAnimazione = velocitaScalaAltoparlanti * altoparlante.scriptPulsazione.curva.KeyframeCycle();
		}
	}

	/// <summary>
	/// A note on its way, out of its speaker at scalaMassimaIniziale, settles to its own size
	/// (correzioneScala) within a beat; a taken one is left to shrink away.
	/// </summary>
	public void CorreggiScalaNota(Transform nota, float correzioneScala)
	{
		if (!nota.GetComponent<NotaDiscoDance>().attivo)
			return;
		float scala = Mathf.MoveTowards(nota.localScale.x, correzioneScala, Mathf.Abs(scalaMassimaIniziale - correzioneScala) * velocitaScalaAltoparlanti * deltaTime);
		nota.localScale = new Vector3(scala, scala, nota.localScale.z);
	}

	/// <summary>
	/// The song is over: no more notes come; those on their way are still taken or missed, then
	/// the game ends.
	/// </summary>
	private void FineCanzone()
	{
		if (isCanzoneFinita)
			return;
		isCanzoneFinita = true;
		StartCoroutine(FineCanzoneCoroutine());
	}

	/// <summary>
	/// Once the last notes are taken or lost, the dancer with the higher score wins (no one on a
	/// level score).
	/// </summary>
	private System.Collections.IEnumerator FineCanzoneCoroutine()
	{
		yield return new WaitWhile(() => NoteInViaggio().GetEnumerator().MoveNext());
		Vittoria(GetGiocatoreConPunteggioMaggiore());
	}

	/// <summary>
	/// A note taken: a point for its dancer. The song's end, not a score, ends the game.
	/// </summary>
	public void Punto(Giocatore giocatore)
	{
		if (vinto)
			return;
		AumentaPunteggioGiocatore(giocatore, 1, false);
	}

	/// <summary>
	/// A note missed: the crowd throws a tomato at its dancer from one side or the other.
	/// </summary>
	public void Errore(Giocatore giocatore)
	{
		(giocatore == Giocatore.ROSSO ? giocatoreRosso : giocatoreBlu).PrendiDanno(Random.value < 0.5f ? Direzione.Sinistra : Direzione.Destra);
	}

	/// <summary>
	/// The music stops and the Controller records the winner.
	/// </summary>
	public void Vittoria(Giocatore giocatore)
	{
		musica.Stop();
		Vittoria(giocatore, 0f);
	}

	/// <summary>
	/// The notes of both speakers on their way to a pad.
	/// </summary>
	private System.Collections.Generic.IEnumerable<NotaDiscoDance> NoteInViaggio()
	{
		foreach (Altoparlante altoparlante in new[] { altoparlanteSinistra, altoparlanteDestra })
		{
			foreach (NotaDiscoDance[] note in new[] { altoparlante.noteRosse, altoparlante.noteBlu })
			{
				if (note == null)
					continue;
				foreach (NotaDiscoDance nota in note)
				{
					if (nota.attivo)
						yield return nota;
				}
			}
		}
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

	/// <summary>
	/// The notes each pool makes at the start, which is each pool's size too: a speaker takes
	/// that many of each colour.
	/// </summary>
	public int numeroNoteDaCreareInAnticipo;

	/// <summary>
	/// A note's scale as it comes out of its speaker.
	/// </summary>
	public float scalaMassimaIniziale;

	/// <summary>
	/// The colour of the next note a speaker makes; CreaNota sets it for each dancer's note.
	/// </summary>
	[ReadOnly]
	public RitmoNote ritmoNote;

	/// <summary>
	/// The pulse over the floor as a taken note vanishes.
	/// </summary>
	public Pulsazioni scriptPulsazioni;
}

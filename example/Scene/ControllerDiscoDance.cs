using UnityEngine;

public static partial class ScenaGioco
{
	static readonly bool discoDance = Registra(nameof(ControllerDiscoDance), -1, CreaDiscoDance);

	/// <summary>
	/// Disco dance, seen from above: the glittering floor, the two speakers across the middle at
	/// x -1.5 (left) and 1.5 (right), red's dancer at the bottom (y -4.2) with its left and right
	/// pads under the speakers at y -3, blue's at the top (y 4.2) with its pads at y 3, each pad a
	/// box of 1.4 by 1.2 that takes a note within 0.5 of its middle. A 24-second song; over it the
	/// rhythm rises from 0 to 1: the notes go from 3 to 4.5 a second and come every 1 to 0.6
	/// seconds, and one past y ±3.6 is lost. Each speaker has a pool of six notes of each colour;
	/// each dancer has three tomatoes, thrown from the crowd at x ±2.5 beside it.
	/// </summary>
	public static void CreaDiscoDance()
	{
		GameObject radice = Radice(nameof(ControllerDiscoDance));
		Telecamera(radice, 5);

		ControllerDiscoDance controller = Oggetto(radice, "Controller", Vector3.zero).AddComponent<ControllerDiscoDance>();
		controller.differenzaDiPunteggioPerEstremiDifficolta = 5;
		controller.intervalloDifficoltaEasy = new Vector2(0.4f, 0.6f);
		controller.intervalloDifficoltaMedium = new Vector2(0.6f, 0.8f);
		controller.intervalloDifficoltaHard = new Vector2(0.8f, 0.95f);
		controller.velocitaAumentoRitmo = 1f / 24;
		controller.coordinataNotaPersa = 3.6f;
		controller.limitiVelocitaNote = new Vector2(3, 4.5f);
		controller.limitiIntervalloSpawnNote = new Vector2(1, 0.6f);
		controller.limitiVelocitaBallerino = new Vector2(1, 1.5f);
		controller.limitiPitchMusica = new Vector2(1, 1.1f);
		controller.limitiTempoLuccichio = new Vector2(1, 0.5f);
		controller.limitiScalaAltoparlante = new Vector2(1.1f, 1.3f);
		controller.numeroNoteDaCreareInAnticipo = 6;
		controller.scalaMassimaIniziale = 1.5f;

		controller.musica = controller.gameObject.AddComponent<AudioSource>();
		controller.musica.clip = AudioClip.Create("canzone", 44100 * 24, 1, 44100, false);

		GameObject pavimento = Oggetto(radice, "Pavimento", new Vector3(0, 0, 1));
		foreach (float y in new[] { -2.5f, 2.5f })
			Oggetto(pavimento, "Piastrella", new Vector3(0, y, 1)).AddComponent<SpriteRenderer>();
		controller.pavimento = pavimento.AddComponent<SpriteGroup>();
		controller.pavimento.PrendiChildren();

		controller.scriptPulsazioni = Oggetto(radice, "Pulsazioni", Vector3.zero).AddComponent<Pulsazioni>();
		controller.scriptPulsazioni.gameObject.AddComponent<SpriteRenderer>();
		controller.scriptPulsazioni.transform.localScale = Vector3.zero;
		controller.scriptPulsazioni.durata = 0.4f;
		controller.scriptPulsazioni.scalaMassima = 3;

		controller.giocatoreRosso = BallerinoDiscoDance(radice, Giocatore.ROSSO, -1);
		controller.giocatoreBlu = BallerinoDiscoDance(radice, Giocatore.BLU, 1);

		controller.altoparlanteSinistra = AltoparlanteDiscoDance(radice, controller, Direzione.Sinistra, -1.5f);
		controller.altoparlanteDestra = AltoparlanteDiscoDance(radice, controller, Direzione.Destra, 1.5f);
		radice.SetActive(true);
	}

	/// <summary>
	/// A dancer on its side (-1 the bottom, 1 the top): its body in its player's colour, its
	/// animator, its two pads, and its tomatoes with the points they fly between.
	/// </summary>
	static GiocatoreDiscoDance BallerinoDiscoDance(GameObject radice, Giocatore giocatore, float lato)
	{
		GameObject oggetto = Oggetto(radice, "Ballerino" + giocatore, new Vector3(0, 4.2f * lato));
		GiocatoreDiscoDance ballerino = oggetto.AddComponent<GiocatoreDiscoDance>();
		ballerino.giocatore = giocatore;
		ballerino.coloreRosso = Color.red;
		ballerino.coloreBlu = Color.blue;
		ballerino.animatorBallerino = oggetto.AddComponent<Animator>();
		ballerino.spriteDaColorare = new[] { Oggetto(oggetto, "Corpo", oggetto.transform.position).AddComponent<SpriteRenderer>() };
		ballerino.pedanaSinistra = PedanaTattileDiscoDance(radice, giocatore, -1.5f, 3 * lato);
		ballerino.pedanaDestra = PedanaTattileDiscoDance(radice, giocatore, 1.5f, 3 * lato);

		GameObject pomodoro = Oggetto(radice, "Pomodoro" + giocatore, Vector3.zero);
		pomodoro.SetActive(false);
		pomodoro.AddComponent<SpriteRenderer>();
		ballerino.poolPomodori = Oggetto(radice, "Pomodori" + giocatore, Vector3.zero).AddComponent<PoolSystem>();
		ballerino.poolPomodori.prefab = pomodoro;
		ballerino.poolPomodori.container = ballerino.poolPomodori.transform;
		ballerino.poolPomodori.numeroOggetti = 3;
		ballerino.puntoPartenzaPomodoroSinistra = Oggetto(radice, "PartenzaPomodoroSinistra" + giocatore, new Vector3(-2.5f, 4.2f * lato)).transform;
		ballerino.puntoPartenzaPomodoroDestra = Oggetto(radice, "PartenzaPomodoroDestra" + giocatore, new Vector3(2.5f, 4.2f * lato)).transform;
		ballerino.puntoArrivoPomodoro = oggetto.transform;
		ballerino.velocitaPomodoro = 8;
		ballerino.curvaAnimazionePomodoro = AnimationCurve.Linear(0, 0, 1, 1);
		ballerino.suonoSberla = Suono("sberla");
		return ballerino;
	}

	/// <summary>A pad, touched through its box.</summary>
	static PedanaDiscoDance PedanaTattileDiscoDance(GameObject radice, Giocatore giocatore, float x, float y)
	{
		GameObject oggetto = Oggetto(radice, "Pedana" + giocatore + (x < 0 ? "Sinistra" : "Destra"), new Vector3(x, y));
		oggetto.AddComponent<SpriteRenderer>();
		BoxCollider2D box = oggetto.AddComponent<BoxCollider2D>();
		box.size = new Vector2(1.4f, 1.2f);
		box.isTrigger = true;
		oggetto.AddComponent<Touchable>();
		PedanaDiscoDance pedana = oggetto.AddComponent<PedanaDiscoDance>();
		pedana.raggio = 0.5f;
		return pedana;
	}

	/// <summary>
	/// The note's template: its coloured middle, and its way out when taken, a shrink to nothing
	/// in a quarter of a second. It is on, as are the notes its pool makes of it, so that the speaker finds
	/// their scripts (GetComponentInChildren passes over what is off); the pool turns the template
	/// off once made, and each note goes off as the game gives it its dancer.
	/// </summary>
	static GameObject ModelloNotaDiscoDance(GameObject radice)
	{
		GameObject oggetto = Oggetto(radice, "Nota", Vector3.zero);
		NotaDiscoDance nota = oggetto.AddComponent<NotaDiscoDance>();
		nota.centro = Oggetto(oggetto, "Centro", Vector3.zero).AddComponent<SpriteRenderer>();
		nota.correzioneScala = 1;
		nota.transizione = oggetto.AddComponent<Transizione>();
		nota.transizione.animazioneUscita.SCALA = true;
		nota.transizione.animazioneUscita.scala.scala = Vector3.zero;
		nota.transizione.animazioneUscita.scala.parametri.durata = 0.25f;
		return oggetto;
	}

	/// <summary>
	/// A speaker across the middle, which swells on each beat, and its pools of red and blue
	/// notes at its middle (beside it, so that its swelling leaves the notes alone), each with its
	/// own template. A pool made hands its notes to the speaker, then tells the game.
	/// </summary>
	static Altoparlante AltoparlanteDiscoDance(GameObject radice, ControllerDiscoDance controller, Direzione direzione, float x)
	{
		GameObject oggetto = Oggetto(radice, "Altoparlante" + direzione, new Vector3(x, 0));
		Altoparlante altoparlante = oggetto.AddComponent<Altoparlante>();
		altoparlante.controller = controller;
		altoparlante.direzione = direzione;
		altoparlante.centro = Oggetto(oggetto, "Centro", oggetto.transform.position);
		altoparlante.centro.AddComponent<SpriteRenderer>();
		altoparlante.scriptPulsazione = oggetto.AddComponent<Scala>();
		altoparlante.scriptPulsazione.curva = AnimationCurve.Linear(0, 0, 0.5f, 1);
		altoparlante.scriptPulsazione.offsetAnimazione = 1;
		altoparlante.scriptPulsazione.eventiAnimazione = new EventoAnimazione[0];

		foreach (string colore in new[] { Etichette.POOL_NOTE_ROSSE, Etichette.POOL_NOTE_BLU })
		{
			PoolSystem pool = Oggetto(radice, colore + direzione, oggetto.transform.position).AddComponent<PoolSystem>();
			pool.idPool = colore + direzione;
			pool.prefab = ModelloNotaDiscoDance(radice);
			pool.disattivaPrefab = true;
			pool.container = pool.transform;
			pool.numeroOggetti = controller.numeroNoteDaCreareInAnticipo;
			pool.callbackInizializzazione.AddListener(() => altoparlante.CallbackPoolInizializzato(pool));
			pool.callbackInizializzazione.AddListener(controller.PoolInizializzato);
			if (colore == Etichette.POOL_NOTE_ROSSE)
				altoparlante.poolRosso = pool;
			else
				altoparlante.poolBlu = pool;
		}
		return altoparlante;
	}
}

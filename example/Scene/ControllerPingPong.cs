using UnityEngine;

public static partial class ScenaGioco
{
	static readonly bool pingPong = Registra(nameof(ControllerPingPong), GameInformation.Pong2DMultiplayer_SceneID, CreaPingPong);

	/// <summary>
	/// Ping-pong seen from above: a table 5 wide and 8 long on the plane z = 0, the net across its
	/// middle, red's paddle at its south end and blue's at its north one, held 0.3 above it (towards
	/// the camera, -z), the ball waiting at the server's serve position. The floor is 1 below the
	/// table.
	/// </summary>
	public static void CreaPingPong()
	{
		GameObject radice = Radice(nameof(ControllerPingPong));
		Telecamera(radice, 5);
		ControllerPingPong controller = Oggetto(radice, "Controller", Vector3.zero).AddComponent<ControllerPingPong>();
		controller.punteggioPerVincere = 5;
		controller.differenzaDiPunteggioPerEstremiDifficolta = 3;
		controller.intervalloDifficoltaEasy = new Vector2(0.6f, 0.75f);
		controller.intervalloDifficoltaMedium = new Vector2(0.75f, 0.9f);
		controller.intervalloDifficoltaHard = new Vector2(0.9f, 1);
		controller.vincoloSX = Oggetto(radice, "VincoloSX", new Vector3(-2.5f, 0)).transform;
		controller.vincoloDX = Oggetto(radice, "VincoloDX", new Vector3(2.5f, 0)).transform;

		GameObject tavolo = Oggetto(radice, "Tavolo", new Vector3(0, 0, 0.1f));
		tavolo.AddComponent<BoxCollider>().size = new Vector3(5, 8, 0.2f);
		tavolo.AddComponent<SpriteRenderer>();
		Oggetto(radice, "Rete", Vector3.zero).AddComponent<SpriteRenderer>();

		GameObject oggettoPallina = Oggetto(radice, "Pallina", Vector3.zero);
		Pallina pallina = oggettoPallina.AddComponent<Pallina>();
		pallina.controller = controller;
		pallina.tempoAnimazioneIniziale = 1.2f;
		pallina.tempoAnimazione = 1.2f;
		pallina.raggioPallina = 0.15f;
		pallina.modificatoreDirezione = 4;
		pallina.modificatoreSpin = 1;
		pallina.modificatorePotenza = 0.1f;
		pallina.coefficienteRimbalzo = 0.6f;
		pallina.altezzaArco = 1;
		pallina.curvaAnimazione = AnimationCurve.Linear(0, 0, 1, 1);
		pallina.layerMaskCollisori = -1;
		pallina.coordinataPavimento = 1;
		pallina.puntoCentraleCampoNord = Oggetto(radice, "CentroCampoNord", new Vector3(0, 2)).transform;
		pallina.puntoCentraleCampoSud = Oggetto(radice, "CentroCampoSud", new Vector3(0, -2)).transform;
		pallina.posizioneServizioNord = Oggetto(radice, "ServizioNord", new Vector3(0, 3, -0.3f)).transform;
		pallina.posizioneServizioSud = Oggetto(radice, "ServizioSud", new Vector3(0, -3, -0.3f)).transform;
		// The curve reads its points' local positions as world ones: they lie under the root, at the origin.
		pallina.bezierPuntoIniziale = Oggetto(radice, "BezierInizio", Vector3.zero).transform;
		pallina.bezierManigliaPuntoIniziale = Oggetto(radice, "BezierManigliaInizio", Vector3.zero).transform;
		pallina.bezierManigliaPuntoFinale = Oggetto(radice, "BezierManigliaFine", Vector3.zero).transform;
		pallina.bezierPuntoFinale = Oggetto(radice, "BezierFine", Vector3.zero).transform;
		pallina.trailRenderer = oggettoPallina.AddComponent<TrailRenderer>();
		pallina.suoniPallina = new[] { Suono("pallina") };

		pallina.racchettaSud = RacchettaPingPong(radice, controller, pallina, Giocatore.ROSSO, new Vector3(0, -3.8f));
		pallina.racchettaNord = controller.racchettaBlu = RacchettaPingPong(radice, controller, pallina, Giocatore.BLU, new Vector3(0, 3.8f));
		radice.SetActive(true);
	}

	/// <summary>A paddle 1.2 wide, with the collider the ball meets and a finger presses.</summary>
	static Racchetta RacchettaPingPong(GameObject radice, ControllerPingPong controller, Pallina pallina, Giocatore giocatore, Vector3 posizione)
	{
		GameObject oggetto = Oggetto(radice, "Racchetta" + giocatore, posizione);
		oggetto.AddComponent<BoxCollider>().size = new Vector3(1.2f, 0.3f, 1.2f);
		oggetto.AddComponent<SpriteRenderer>();
		oggetto.AddComponent<Touchable>();
		Racchetta racchetta = oggetto.AddComponent<Racchetta>();
		racchetta.giocatore = giocatore;
		racchetta.controllerLivello = controller;
		racchetta.pallina = pallina;
		racchetta.intervalloVelocitaCPU = new Vector2(3, 8);
		racchetta.lerpVelocitaRacchetta = 20;
		racchetta.altezzaRacchetta = 0.3f;
		racchetta.secondiSuCuiFareIlSampling = 0.06f;
		racchetta.angoloMassimoConsentitoGesture = 60;
		racchetta.numeroSampleVettoreTiro = 3;
		return racchetta;
	}
}

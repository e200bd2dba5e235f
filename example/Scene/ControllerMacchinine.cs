using UnityEngine;

public static partial class ScenaGioco
{
	static readonly bool macchinine = Registra(nameof(ControllerMacchinine), -1, CreaMacchinine);

	/// <summary>
	/// The car race, seen from above: the field between its walls (x -2.75 to 2.75, y -3.75 to
	/// 3.75), the track over most of it (x -2.2 to 2.2, y -3.2 to 3.2) with dirt beyond it, and a
	/// solid island in its middle (x -0.9 to 0.9, y -1.9 to 1.9), so the cars drive round it
	/// anticlockwise along a lane 1.3 wide. The finish line crosses the bottom lane and its dirt at
	/// x 0; the checkpoints cross the right side, the top and the left side at their middles, in that
	/// order; the waypoints are the start (-0.5, -2.55) and the lane's four corners, (±1.55, ±2.55),
	/// in the race's order. Red's car starts at (-0.5, -2.25) and blue's at (-0.5, -2.85), both facing
	/// the line (east). Each player's joystick lies across their end of the screen (red's at y -4.4,
	/// blue's at 4.4), with their controls. Two laps win. The level's GameManager is part of the
	/// scene.
	/// </summary>
	public static void CreaMacchinine()
	{
		GameObject radice = Radice(nameof(ControllerMacchinine));
		Telecamera(radice, 5);
		Oggetto(radice, "Prato", new Vector3(0, 0, 1)).AddComponent<SpriteRenderer>();

		ControllerMacchinine controller = Oggetto(radice, "Controller", Vector3.zero).AddComponent<ControllerMacchinine>();
		controller.punteggioPerVincere = 2;
		controller.differenzaDiPunteggioPerEstremiDifficolta = 1;
		controller.intervalloDifficoltaEasy = new Vector2(0.5f, 0.7f);
		controller.intervalloDifficoltaMedium = new Vector2(0.7f, 0.85f);
		controller.intervalloDifficoltaHard = new Vector2(0.85f, 1);
		controller.suonoGiroCompletato = Suono("giroCompletato");
		GameManagerMacchinine(radice, controller);

		foreach (float x in new[] { -2.85f, 2.85f })
			Oggetto(radice, "Muro", new Vector3(x, 0)).AddComponent<BoxCollider2D>().size = new Vector2(0.2f, 7.7f);
		foreach (float y in new[] { -3.85f, 3.85f })
			Oggetto(radice, "Muro", new Vector3(0, y)).AddComponent<BoxCollider2D>().size = new Vector2(5.9f, 0.2f);
		GameObject isola = Oggetto(radice, "Isola", Vector3.zero);
		isola.AddComponent<BoxCollider2D>().size = new Vector2(1.8f, 3.8f);
		isola.AddComponent<SpriteRenderer>();

		GameObject pista = TraguardoMacchinine(radice, "Pista", Vector2.zero, new Vector2(4.4f, 6.4f));
		pista.transform.position = new Vector3(0, 0, 0.5f);
		pista.AddComponent<PistaMacchinine>().riduzioneVelocitaSuSterrato = 0.5f;

		// The lines cross the lane and its dirt, from the island to the wall.
		TraguardoMacchinine(radice, "Traguardo", new Vector2(0, -2.825f), new Vector2(0.1f, 1.85f)).AddComponent<Vittoria>().controllerMacchinine = controller;
		TraguardoMacchinine(radice, "CheckPoint1", new Vector2(1.825f, 0), new Vector2(1.85f, 0.1f)).AddComponent<CheckPoint>();
		TraguardoMacchinine(radice, "CheckPoint2", new Vector2(0, 2.825f), new Vector2(0.1f, 1.85f)).AddComponent<CheckPoint>();
		TraguardoMacchinine(radice, "CheckPoint3", new Vector2(-1.825f, 0), new Vector2(1.85f, 0.1f)).AddComponent<CheckPoint>();

		Vector2[] waypoint = { new Vector2(-0.5f, -2.55f), new Vector2(1.55f, -2.55f), new Vector2(1.55f, 2.55f), new Vector2(-1.55f, 2.55f), new Vector2(-1.55f, -2.55f) };
		controller.listaWaypoint = new WaypointMacchinina[waypoint.Length];
		for (int i = 0; i < waypoint.Length; i++)
		{
			GameObject punto = Oggetto(radice, "Waypoint" + i, waypoint[i]);
			CircleCollider2D area = punto.AddComponent<CircleCollider2D>();
			area.radius = 0.35f;
			area.isTrigger = true;
			controller.listaWaypoint[i] = punto.AddComponent<WaypointMacchinina>();
			controller.listaWaypoint[i].numeroWaypoint = i;
		}

		Joystick joystickRosso = JoystickMacchinine(radice, Giocatore.ROSSO, -4.4f);
		Joystick joystickBlu = JoystickMacchinine(radice, Giocatore.BLU, 4.4f);
		controller.controlliA = joystickRosso.GetComponent<Controlli>();
		controller.controlliB = joystickBlu.GetComponent<Controlli>();
		controller.macchininaRossa = AutoMacchinine(radice, controller, Giocatore.ROSSO, new Vector2(-0.5f, -2.25f), joystickRosso);
		controller.macchininaBlu = AutoMacchinine(radice, controller, Giocatore.BLU, new Vector2(-0.5f, -2.85f), joystickBlu);
		controller.canvaGo = Oggetto(radice, "CanvaGo", Vector3.zero);
		controller.canvaGo.AddComponent<Canvas>();
		radice.SetActive(true);
	}

	/// <summary>The level's GameManager: the level in play, with no bagged items, and an empty deck.</summary>
	static void GameManagerMacchinine(GameObject radice, ControllerMacchinine controller)
	{
		GameObject oggetto = Oggetto(radice, "GameManager", Vector3.zero);
		GameManager gameManager = oggetto.AddComponent<GameManager>();
		gameManager.livelloCorrente = oggetto.AddComponent<Livello>();
		gameManager.livelloCorrente.controllerLivello = controller;
		gameManager.livelloCorrente.itemImbustati = new SpriteRenderer[0];
		gameManager.mazzetto = oggetto.AddComponent<Mazzetto>();
		gameManager.mazzetto.cartolineRosso = gameManager.mazzetto.cartolineBlu = new Sprite[0];
	}

	/// <summary>A line or an area that the cars drive over: a box trigger of that size, with a blank sprite.</summary>
	static GameObject TraguardoMacchinine(GameObject radice, string nome, Vector2 centro, Vector2 dimensione)
	{
		GameObject oggetto = Oggetto(radice, nome, centro);
		BoxCollider2D area = oggetto.AddComponent<BoxCollider2D>();
		area.size = dimensione;
		area.isTrigger = true;
		oggetto.AddComponent<SpriteRenderer>();
		return oggetto;
	}

	/// <summary>
	/// A player's car, 0.2 in radius, facing east on a body without gravity whose drag stands for the
	/// road's grip; its trails, its engine and its dirt engine, both silent.
	/// </summary>
	static Macchinina AutoMacchinine(GameObject radice, ControllerMacchinine controller, Giocatore giocatore, Vector2 posizione, Joystick joystick)
	{
		GameObject oggetto = Oggetto(radice, "Macchinina" + giocatore, posizione);
		oggetto.transform.rotation = Quaternion.Euler(0, 0, -90);
		oggetto.AddComponent<CircleCollider2D>().radius = 0.2f;
		oggetto.AddComponent<SpriteRenderer>();
		Macchinina macchinina = oggetto.AddComponent<Macchinina>();
		macchinina.myRigid = oggetto.AddComponent<Rigidbody2D>();
		macchinina.myRigid.gravityScale = 0;
		macchinina.myRigid.drag = 2;
		macchinina.myTransform = oggetto.transform;
		macchinina.joystick = joystick;
		macchinina.giocatore = giocatore;
		macchinina.controllerMacchinine = controller;
		macchinina.accelerazione = 10;
		macchinina.velocitaMassima = 3;
		macchinina.potenzaSterzo = 15;
		macchinina.sogliaEmissioneScia = 0.5f;
		macchinina.modificatoreVolumeMotore = 100;
		macchinina.lerpVolumeMotore = 0.1f;
		foreach (float x in new[] { -0.12f, 0.12f })
		{
			GameObject scia = Oggetto(oggetto, x < 0 ? "SciaSx" : "SciaDx", Vector3.zero);
			scia.transform.localPosition = new Vector3(x, -0.2f);
			if (x < 0)
				macchinina.sciaSx = scia.AddComponent<TrailRenderer>();
			else
				macchinina.sciaDx = scia.AddComponent<TrailRenderer>();
		}
		macchinina.motore = oggetto.AddComponent<AudioSource>();
		macchinina.motore.clip = Suono("motore");
		macchinina.motore.loop = true;
		macchinina.motore.volume = 0;
		macchinina.motoreSterrato = oggetto.AddComponent<AudioSource>();
		macchinina.motoreSterrato.clip = Suono("motoreSterrato");
		macchinina.motoreSterrato.loop = true;
		macchinina.motoreSterrato.volume = 0;
		return macchinina;
	}

	/// <summary>
	/// A player's joystick across their end of the screen (its touch area 5.6 by 1.1), reaching 0.45
	/// from its centre, its knob coming back in a tenth of a second; the player's controls are on it.
	/// </summary>
	static Joystick JoystickMacchinine(GameObject radice, Giocatore giocatore, float y)
	{
		GameObject oggetto = Oggetto(radice, "Joystick" + giocatore, new Vector2(0, y));
		BoxCollider2D area = oggetto.AddComponent<BoxCollider2D>();
		area.size = new Vector2(5.6f, 1.1f);
		area.isTrigger = true;
		oggetto.AddComponent<SpriteRenderer>();
		oggetto.AddComponent<Touchable>();
		oggetto.AddComponent<Controlli>();
		Joystick joystick = oggetto.AddComponent<Joystick>();
		joystick.giocatore = giocatore;
		joystick.manopola = Oggetto(oggetto, "Manopola", oggetto.transform.position).transform;
		joystick.manopola.gameObject.AddComponent<SpriteRenderer>();
		joystick.distanzaMassima = Oggetto(oggetto, "DistanzaMassima", new Vector2(0.45f, y)).transform;
		joystick.modificatoreManopola = 1;
		joystick.tempoRitorno = 0.1f;
		return joystick;
	}
}

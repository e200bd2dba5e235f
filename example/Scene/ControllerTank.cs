using UnityEngine;

public static partial class ScenaGioco
{
	static readonly bool tank = Registra(nameof(ControllerTank), -1, CreaTank);

	/// <summary>
	/// Tanks seen from above: the field between its side walls (x -2.75 to 2.75) and its end walls
	/// (y -3.6 to 3.6), the track down its middle (x -1.6 to 1.6) with dirt on both sides, red's tank
	/// at (0, -2.6) facing up and blue's at (0, 2.6) facing down, and the waypoints of blue's half,
	/// where the CPU drives. Shells bounce off the world's sides (x -2.75 and 2.75) and leave it past
	/// its ends (y -3.9 and 3.9). Each player's two joysticks lie in their strip beyond their end of
	/// the field (red's at y -4.45, blue's at 4.45): the one on the player's left drives, the one on
	/// their right aims and fires on release. The level's GameManager (its canvases with the shields)
	/// is part of the scene.
	/// </summary>
	public static void CreaTank()
	{
		GameObject radice = Radice(nameof(ControllerTank));
		Camera telecamera = Telecamera(radice, 5);
		Oggetto(radice, "Campo", new Vector3(0, 0, 1)).AddComponent<SpriteRenderer>();

		ControllerTank controller = Oggetto(radice, "Controller", Vector3.zero).AddComponent<ControllerTank>();
		controller.punteggioPerVincere = 3;
		controller.differenzaDiPunteggioPerEstremiDifficolta = 2;
		controller.intervalloDifficoltaEasy = new Vector2(0.2f, 0.4f);
		controller.intervalloDifficoltaMedium = new Vector2(0.4f, 0.7f);
		controller.intervalloDifficoltaHard = new Vector2(0.7f, 1);
		controller.telecamera = telecamera.gameObject;
		GameManagerTank(radice);

		foreach (float x in new[] { -2.95f, 2.95f })
			Oggetto(radice, "Parete", new Vector3(x, 0)).AddComponent<BoxCollider2D>().size = new Vector2(0.4f, 10);
		foreach (float y in new[] { -3.75f, 3.75f })
			Oggetto(radice, "Fondo", new Vector3(0, y)).AddComponent<BoxCollider2D>().size = new Vector2(6, 0.3f);
		GameObject pista = Oggetto(radice, "Pista", new Vector3(0, 0, 0.5f));
		BoxCollider2D areaPista = pista.AddComponent<BoxCollider2D>();
		areaPista.size = new Vector2(3.2f, 7.2f);
		areaPista.isTrigger = true;
		pista.AddComponent<SpriteRenderer>();
		pista.AddComponent<PistaMacchinine>().riduzioneVelocitaSuSterrato = 0.3f;

		Vector2[] waypoint = { new Vector2(-1.6f, 2.6f), new Vector2(1.6f, 2.6f), new Vector2(-1.2f, 1.4f), new Vector2(1.2f, 1.4f) };
		controller.listaWaypoint = new WaypointMacchinina[waypoint.Length];
		for (int i = 0; i < waypoint.Length; i++)
		{
			GameObject punto = Oggetto(radice, "Waypoint" + i, waypoint[i]);
			CircleCollider2D area = punto.AddComponent<CircleCollider2D>();
			area.radius = 0.2f;
			area.isTrigger = true;
			controller.listaWaypoint[i] = punto.AddComponent<WaypointMacchinina>();
			controller.listaWaypoint[i].numeroWaypoint = i;
		}

		Transform limiteBassoSinistra = Oggetto(radice, "LimiteBassoSinistra", new Vector3(-2.75f, -3.9f)).transform;
		Transform limiteAltoDestra = Oggetto(radice, "LimiteAltoDestra", new Vector3(2.75f, 3.9f)).transform;
		Tank rosso = controller.tankRosso = CarroTank(radice, controller, Giocatore.ROSSO, limiteBassoSinistra, limiteAltoDestra);
		Tank blu = controller.tankBlu = CarroTank(radice, controller, Giocatore.BLU, limiteBassoSinistra, limiteAltoDestra);
		rosso.colpito = blu;
		blu.colpito = rosso;
		rosso.nemico = blu.myRigid;
		blu.nemico = rosso.myRigid;
		rosso.poolSystemProiettiliAvversari = blu.poolProiettili;
		blu.poolSystemProiettiliAvversari = rosso.poolProiettili;
		radice.SetActive(true);
	}

	/// <summary>The level's GameManager: each player's canvas, with a shield on it.</summary>
	static void GameManagerTank(GameObject radice)
	{
		GameObject oggetto = Oggetto(radice, "GameManager", Vector3.zero);
		GameManager gameManager = oggetto.AddComponent<GameManager>();
		gameManager.canvaOne = Oggetto(oggetto, "CanvaOne", Vector3.zero).AddComponent<Canvas>();
		gameManager.canvaTwo = Oggetto(oggetto, "CanvaTwo", Vector3.zero).AddComponent<Canvas>();
		foreach (Canvas canva in new[] { gameManager.canvaOne, gameManager.canvaTwo })
		{
			ScudoEnergia scudo = Oggetto(canva.gameObject, "ScudoEnergia", Vector3.zero).AddComponent<ScudoEnergia>();
			scudo.scudo = Oggetto(scudo.gameObject, "Scudo", Vector3.zero);
			scudo.scudo.AddComponent<SpriteRenderer>();
		}
	}

	/// <summary>
	/// A player's tank, 0.35 in radius, on a body without gravity: its hull with the tracks' trails,
	/// its turret (barrel, muzzle 0.55 ahead), the aim's mark, the smoke, the two engines and the
	/// marks of its areas; its pool of shells; its joysticks, the firing one wired to the tank.
	/// </summary>
	static Tank CarroTank(GameObject radice, ControllerTank controller, Giocatore giocatore, Transform limiteBassoSinistra, Transform limiteAltoDestra)
	{
		// Up the field for red, down it for blue.
		float verso = giocatore == Giocatore.ROSSO ? 1 : -1;
		GameObject oggetto = Oggetto(radice, "Tank" + giocatore, new Vector3(0, -2.6f * verso));
		oggetto.AddComponent<CircleCollider2D>().radius = 0.35f;
		Tank tank = oggetto.AddComponent<Tank>();
		tank.myRigid = oggetto.AddComponent<Rigidbody2D>();
		tank.myRigid.gravityScale = 0;
		tank.myRigid.drag = 3;
		tank.myTransform = oggetto.transform;
		tank.giocatore = giocatore;
		tank.controllerTank = controller;
		tank.vitaIniziale = controller.punteggioPerVincere;
		tank.accelerazione = 12;
		tank.velocitaMassima = 2.5f;
		tank.potenzaSterzo = 360;
		tank.potenzaGirataTorretta = 540;
		tank.sogliaEmissioneScia = 0.5f;
		tank.modificatoreVolumeMotore = 1;
		tank.lerpVolumeMotore = 0.1f;
		tank.sogliaSparo = 0.8f;
		tank.sogliaSchivataProiettile = 1.8f;
		tank.coloreFumoBianco = Color.white;
		tank.coloreFumoNero = Color.black;
		tank.suonoSparo = Suono("sparo");
		tank.suonoColpito = Suono("colpito");

		Quaternion rotazione = Quaternion.Euler(0, 0, verso > 0 ? 0 : 180);
		tank.baseCarro = Parte(oggetto, "Base", Vector2.zero);
		tank.baseCarro.rotation = rotazione;
		tank.sciaSx = Parte(tank.baseCarro.gameObject, "SciaSx", new Vector2(-0.25f, -0.3f)).gameObject.AddComponent<TrailRenderer>();
		tank.sciaDx = Parte(tank.baseCarro.gameObject, "SciaDx", new Vector2(0.25f, -0.3f)).gameObject.AddComponent<TrailRenderer>();
		tank.torretta = Parte(oggetto, "Torretta", Vector2.zero);
		tank.torretta.rotation = rotazione;
		tank.canna = Parte(tank.torretta.gameObject, "Canna", new Vector2(0, 0.3f));
		tank.posizioneDaDoveEsconoColpi = Parte(tank.torretta.gameObject, "Bocca", new Vector2(0, 0.55f));
		tank.direzione = Parte(oggetto, "Direzione", Vector2.zero);
		tank.fumo = Parte(oggetto, "Fumo", Vector2.zero).gameObject.AddComponent<ParticleSystem>();
		tank.motore = oggetto.AddComponent<AudioSource>();
		tank.motore.clip = Suono("motore");
		tank.motore.loop = true;
		tank.motoreSterrato = oggetto.AddComponent<AudioSource>();
		tank.motoreSterrato.clip = Suono("motoreSterrato");
		tank.motoreSterrato.loop = true;
		tank.AreaA = Parte(oggetto, "AreaA", Vector2.zero).GetComponent<SpriteRenderer>();
		tank.AreaB = Parte(oggetto, "AreaB", Vector2.zero).GetComponent<SpriteRenderer>();
		tank.poolProiettili = ProiettiliTank(radice, giocatore, limiteBassoSinistra, limiteAltoDestra);

		// The player's left is the screen's left for red, its right for blue, who sits across.
		tank.joystick = JoystickTank(radice, "Joystick" + giocatore, giocatore, new Vector2(-1.4f * verso, -4.45f * verso));
		tank.joystickSparo = JoystickTank(radice, "JoystickSparo" + giocatore, giocatore, new Vector2(1.4f * verso, -4.45f * verso));
		tank.joystickSparo.eventoOnPress.AddListener(tank.OnPress);
		tank.joystickSparo.eventoOnKeep.AddListener(tank.OnKeep);
		tank.joystickSparo.eventoOnRelease.AddListener(tank.OnRelease);
		return tank;
	}

	/// <summary>
	/// A tank's pool of six shells (more when they run out), copies of an inactive shell of radius 0.08:
	/// a trigger on a kinematic body, flying at 5 within the world's limits.
	/// </summary>
	static PoolSystem ProiettiliTank(GameObject radice, Giocatore giocatore, Transform limiteBassoSinistra, Transform limiteAltoDestra)
	{
		GameObject prefab = Oggetto(radice, "Proiettile" + giocatore, Vector3.zero);
		prefab.SetActive(false);
		CircleCollider2D collider = prefab.AddComponent<CircleCollider2D>();
		collider.radius = 0.08f;
		collider.isTrigger = true;
		prefab.AddComponent<Rigidbody2D>().isKinematic = true;
		prefab.AddComponent<SpriteRenderer>();
		ProiettileTank proiettile = prefab.AddComponent<ProiettileTank>();
		proiettile.velocita = 5;
		proiettile.suonoProiettileRotto = Suono("proiettileRotto");
		proiettile.limiteBassoSinistra = limiteBassoSinistra;
		proiettile.limiteAltoDestra = limiteAltoDestra;

		return Pool(radice, "Proiettili" + giocatore, prefab, 6);
	}

	/// <summary>
	/// A joystick whose touch area is 2.6 by 1 around its centre, reaching 0.45 from it, its knob
	/// coming back to the centre in a tenth of a second.
	/// </summary>
	static Joystick JoystickTank(GameObject radice, string nome, Giocatore giocatore, Vector2 centro)
	{
		GameObject oggetto = Oggetto(radice, nome, centro);
		BoxCollider2D area = oggetto.AddComponent<BoxCollider2D>();
		area.size = new Vector2(2.6f, 1);
		area.isTrigger = true;
		oggetto.AddComponent<SpriteRenderer>();
		oggetto.AddComponent<Touchable>();
		Joystick joystick = oggetto.AddComponent<Joystick>();
		joystick.giocatore = giocatore;
		joystick.manopola = Parte(oggetto, "Manopola", Vector2.zero);
		joystick.distanzaMassima = Parte(oggetto, "DistanzaMassima", new Vector2(0.45f, 0));
		joystick.modificatoreManopola = 1;
		joystick.tempoRitorno = 0.1f;
		return joystick;
	}
}

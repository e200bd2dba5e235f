using UnityEngine;

public static partial class ScenaGioco
{
	static readonly bool pittura = Registra(nameof(ControllerPittura), -1, CreaPittura);

	/// <summary>
	/// Paint, seen from above: the floor 5 wide and 8 long (x -2.5 to 2.5, y -4 to 4) inside its
	/// walls, shown by its quad from the texture that the painting camera (centred on it, 4 high on
	/// each side) draws in, 100 by 160 pixels, counted at half that. Red's roller starts at (0, -2.5),
	/// blue's at (0, 2.5), each painting a stroke 0.6 wide; each player's joystick (as the tanks')
	/// lies in their strip beyond their end of the floor (red's centred at (0, -4.55), blue's at
	/// (0, 4.55)). The power-up's box shows up every 3 to 6 seconds somewhere between x -2 and 2,
	/// y -3.4 and 3.4. A round of 20 seconds. The level's GameManager and Livello are part of the
	/// scene.
	/// </summary>
	public static void CreaPittura()
	{
		GameObject radice = Radice(nameof(ControllerPittura));
		Telecamera(radice, 5);

		GameObject oggettoController = Oggetto(radice, "Controller", Vector3.zero);
		ControllerPittura controller = oggettoController.AddComponent<ControllerPittura>();
		controller.punteggioPerVincere = 1;
		controller.differenzaDiPunteggioPerEstremiDifficolta = 1;
		controller.intervalloDifficoltaEasy = new Vector2(0.2f, 0.4f);
		controller.intervalloDifficoltaMedium = new Vector2(0.4f, 0.7f);
		controller.intervalloDifficoltaHard = new Vector2(0.7f, 1);
		controller.durataPartita = 20;
		controller.limitiSogliaTempoPowerUp = new Vector2(3, 6);
		controller.coloreRosso = Color.red;
		controller.coloreBlu = Color.blue;
		controller.tolleranza = 0.2f;
		controller.scrittaSecondi = Oggetto(radice, "ScrittaSecondi", new Vector3(2.6f, 4.55f)).AddComponent<TMPro.TextMeshPro>();

		Livello livello = oggettoController.AddComponent<Livello>();
		livello.controllerLivello = controller;
		livello.itemImbustati = new SpriteRenderer[0];
		livello.elementi = Oggetto(oggettoController, "Elementi", Vector3.zero).transform;
		GameManager gameManager = Oggetto(radice, "GameManager", Vector3.zero).AddComponent<GameManager>();
		gameManager.livelloCorrente = livello;

		PavimentoPittura(radice, controller);

		foreach (float x in new[] { -2.6f, 2.6f })
			Oggetto(radice, "Parete", new Vector3(x, 0)).AddComponent<BoxCollider2D>().size = new Vector2(0.2f, 8.2f);
		foreach (float y in new[] { -4.05f, 4.05f })
			Oggetto(radice, "Fondo", new Vector3(0, y)).AddComponent<BoxCollider2D>().size = new Vector2(5.4f, 0.1f);

		GameObject scatola = Oggetto(radice, "BoxPowerUp", Vector3.zero);
		BoxCollider2D areaScatola = scatola.AddComponent<BoxCollider2D>();
		areaScatola.size = new Vector2(0.6f, 0.6f);
		areaScatola.isTrigger = true;
		scatola.AddComponent<SpriteRenderer>();
		controller.boxPowerUp = scatola.AddComponent<Box>();
		controller.boxPowerUp.tipoBox = Box.TipoBox.Coordinate;
		controller.boxPowerUp.xMinima = -2;
		controller.boxPowerUp.xMassima = 2;
		controller.boxPowerUp.yMinima = -3.4f;
		controller.boxPowerUp.yMassima = 3.4f;
		controller.boxPowerUp.Aggiorna();
		scatola.SetActive(false);

		GiocatorePittura rosso = CreaRulloPittura(radice, Giocatore.ROSSO);
		GiocatorePittura blu = CreaRulloPittura(radice, Giocatore.BLU);
		rosso.avversario = blu;
		blu.avversario = rosso;
		controller.rulloRosso = rosso.transform;
		controller.rulloBlu = blu.transform;
		radice.SetActive(true);
	}

	/// <summary>
	/// The floor's quad, showing through its material the texture the painting camera draws in;
	/// the camera, 4 high on each side of the floor's centre, making its texture at the start.
	/// </summary>
	static void PavimentoPittura(GameObject radice, ControllerPittura controller)
	{
		GameObject pavimento = Oggetto(radice, "Pavimento", new Vector3(0, 0, 1));
		pavimento.transform.localScale = new Vector3(5, 8, 1);
		MeshRenderer quad = pavimento.AddComponent<MeshRenderer>();
		quad.material = new Material();

		GameObject oggettoTelecamera = Oggetto(radice, "TelecameraPittura", new Vector3(0, 0, -10));
		Camera telecamera = oggettoTelecamera.AddComponent<Camera>();
		telecamera.orthographicSize = 4;
		controller.telecamera = telecamera;

		CameraDrawTexture disegno = oggettoTelecamera.AddComponent<CameraDrawTexture>();
		disegno.telecameraCheDisegna = telecamera;
		disegno.materialeSuCuiDisegnare = quad.material;
		disegno.onStart = true;
		disegno.width = 100;
		disegno.height = 160;
		disegno.risoluzioneControlliPercentuale = new Vector2Int(50, 50);
		disegno.quadTela = pavimento.transform;
		controller.scriptCheDisegna = disegno;
	}

	/// <summary>
	/// A player's roller, 0.3 in radius, tagged with the player's name, on a body without gravity:
	/// its mesh with the turning texture, its sprite, its trail 0.6 wide, its particles and its
	/// explosion (an inactive template); the player on it, with their joystick and sounds.
	/// </summary>
	static GiocatorePittura CreaRulloPittura(GameObject radice, Giocatore giocatore)
	{
		// Up the floor for red, down it for blue.
		float verso = giocatore == Giocatore.ROSSO ? 1 : -1;
		GameObject oggetto = Oggetto(radice, "Rullo" + giocatore, new Vector3(0, -2.5f * verso));
		oggetto.tag = giocatore == Giocatore.ROSSO ? "Rosso" : "Blu";
		oggetto.AddComponent<CircleCollider2D>().radius = 0.3f;
		Rigidbody2D corpo = oggetto.AddComponent<Rigidbody2D>();
		corpo.gravityScale = 0;
		corpo.drag = 2;
		LimitaVelocita limita = oggetto.AddComponent<LimitaVelocita>();

		RulloPittura rullo = oggetto.AddComponent<RulloPittura>();
		rullo.velocitaMovimento = 8;
		rullo.velocitaGirata = 180;
		rullo.velocitaRotazioneTexture = 360;
		rullo.myRigid = corpo;
		rullo.scriptLimitaVelocita = limita;
		rullo.meshRullo = Oggetto(oggetto, "Mesh", oggetto.transform.position).transform;
		rullo.meshTextureRullo = Oggetto(rullo.meshRullo.gameObject, "Texture", oggetto.transform.position).AddComponent<MeshRenderer>();
		rullo.meshTextureRullo.material = new Material();
		rullo.spriteRullo = Oggetto(oggetto, "Sprite", oggetto.transform.position).AddComponent<SpriteRenderer>();
		rullo.particelleVelocita = Oggetto(oggetto, "ParticelleVelocita", oggetto.transform.position).AddComponent<ParticleSystem>();
		rullo.particelleBomba = Oggetto(oggetto, "ParticelleBomba", oggetto.transform.position).AddComponent<ParticleSystem>();
		rullo.trail = Oggetto(oggetto, "Scia", oggetto.transform.position).AddComponent<TrailRenderer>();
		rullo.trail.startWidth = 0.6f;
		rullo.durataVelocita = 4;
		rullo.durataIngrandimento = 5;
		rullo.scalaIngrandimento = 1.8f;
		rullo.scalaIngrandimentoTrail = 1.8f;
		rullo.velocitaDurantePowerUp = 14;
		rullo.linearDragDurantePowerUp = 2.5f;
		rullo.velocitaMassimaDurantePowerUp = 7;
		rullo.esplosione = Oggetto(radice, "Esplosione" + giocatore, Vector3.zero);
		rullo.esplosione.AddComponent<SpriteRenderer>();
		rullo.esplosione.SetActive(false);

		GiocatorePittura giocatorePittura = oggetto.AddComponent<GiocatorePittura>();
		giocatorePittura.giocatore = giocatore;
		giocatorePittura.audio = oggetto.AddComponent<AudioSource>();
		giocatorePittura.audiEsplosione = new[] { Suono("esplosione1"), Suono("esplosione2") };
		giocatorePittura.raggioBomba = 1.2f;
		giocatorePittura.joystick = JoystickTank(radice, "Joystick" + giocatore, giocatore, new Vector2(0, -4.55f * verso));
		rullo.giocatore = giocatorePittura;
		return giocatorePittura;
	}
}

using UnityEngine;

public static partial class ScenaGioco
{
	static readonly bool pinball = Registra(nameof(ControllerPinball), -1, CreaPinball);

	/// <summary>
	/// Pinball, seen from above with the ball falling down the table: the table 4 wide between its
	/// side walls, red's two arms near the bottom (pivots at y -2.6) and blue's mirrored near the
	/// top, each pair with a gap in its middle; a ball past y 3.2 has gone by blue's arms, one past
	/// y -3.2 by red's. Two bumpers and the ladybug that pops up every few seconds sit between them;
	/// the ball starts above red's left arm. Each player's finger on their half of the screen (red's
	/// the lower) holds both of their arms up. The level's GameManager (its lecterns, canvases with
	/// the shields, and deck) is part of the scene.
	/// </summary>
	public static void CreaPinball()
	{
		GameObject radice = Radice(nameof(ControllerPinball));
		Telecamera(radice, 5);
		Oggetto(radice, "Tavolo", new Vector3(0, 0, 1)).AddComponent<SpriteRenderer>();

		ControllerPinball controller = Oggetto(radice, "Controller", Vector3.zero).AddComponent<ControllerPinball>();
		controller.punteggioPerVincere = 5;
		controller.differenzaDiPunteggioPerEstremiDifficolta = 3;
		controller.intervalloDifficoltaEasy = new Vector2(0.2f, 0.4f);
		controller.intervalloDifficoltaMedium = new Vector2(0.4f, 0.7f);
		controller.intervalloDifficoltaHard = new Vector2(0.7f, 1);
		controller.sogliaTimerBumper = 4;
		controller.suonoPerso = Suono("perso");
		controller.limitePorta = Oggetto(radice, "LimitePorta", new Vector3(0, 3.2f)).transform;
		controller.limiteCPU = Oggetto(radice, "LimiteCPU", new Vector3(0, 1.2f)).transform;
		GameManagerPinball(radice, controller);

		foreach (float x in new[] { -2.5f, 2.5f })
			Oggetto(radice, "Parete", new Vector3(x, 0)).AddComponent<BoxCollider2D>().size = new Vector2(1, 8);

		GameObject palla = Oggetto(radice, "Pallina", new Vector3(-0.9f, 0.5f));
		palla.tag = "Pallina3D";
		CircleCollider2D collider = palla.AddComponent<CircleCollider2D>();
		collider.radius = 0.2f;
		collider.sharedMaterial = new PhysicsMaterial2D { bounciness = 0.4f };
		controller.pallina = palla.AddComponent<Rigidbody2D>();
		controller.pallina.gravityScale = 0.5f;
		palla.AddComponent<SpriteRenderer>();
		palla.AddComponent<PallaPinball>().controllerLivello = controller;
		SuonoOnCollision suono = palla.AddComponent<SuonoOnCollision>();
		suono.suoni = new[] { Suono("rimbalzo") };
		suono.sogliaRumore = 1;
		suono.randomPitch = 0.1f;
		suono.vibrazione = 20;
		controller.ombraPallina = Oggetto(radice, "OmbraPallina", palla.transform.position).transform;
		controller.ombraPallina.gameObject.AddComponent<SpriteRenderer>();

		CreaBumperPinball(radice, controller, new Vector2(0.8f, 1));
		CreaBumperPinball(radice, controller, new Vector2(0.5f, -0.9f));
		controller.bumper = CoccinellaPinball(radice, new Vector2(0.1f, 0));

		// Red's arms first, then blue's; a positive angle turns an arm anticlockwise.
		Touchable toccoRosso = AreaToccoPinball(radice, "ToccoRosso", -2.5f, controller, 0, 1);
		Touchable toccoBlu = AreaToccoPinball(radice, "ToccoBlu", 2.5f, controller, 2, 3);
		controller.bracciPinball = new[]
		{
			CreaBraccioPinball(radice, toccoRosso, new Vector2(-1.75f, -2.6f), -25, 1),
			CreaBraccioPinball(radice, toccoRosso, new Vector2(1.75f, -2.6f), 205, -1),
			CreaBraccioPinball(radice, toccoBlu, new Vector2(-1.75f, 2.6f), 25, -1),
			CreaBraccioPinball(radice, toccoBlu, new Vector2(1.75f, 2.6f), 155, 1)
		};
		radice.SetActive(true);
	}

	/// <summary>The level's GameManager: the level in play, the deck, each player's lectern and canvas, a shield on each.</summary>
	static void GameManagerPinball(GameObject radice, ControllerPinball controller)
	{
		GameObject oggetto = Oggetto(radice, "GameManager", Vector3.zero);
		GameManager gameManager = oggetto.AddComponent<GameManager>();
		gameManager.livelloCorrente = oggetto.AddComponent<Livello>();
		gameManager.livelloCorrente.controllerLivello = controller;
		gameManager.livelloCorrente.itemImbustati = new SpriteRenderer[0];
		gameManager.mazzetto = oggetto.AddComponent<Mazzetto>();
		gameManager.mazzetto.cartolineRosso = gameManager.mazzetto.cartolineBlu = new Sprite[0];
		gameManager.leggioOne = Oggetto(oggetto, "LeggioOne", Vector3.zero).AddComponent<Leggio>();
		gameManager.leggioOne.animator = gameManager.leggioOne.gameObject.AddComponent<Animator>();
		gameManager.leggioTwo = Oggetto(oggetto, "LeggioTwo", Vector3.zero).AddComponent<Leggio>();
		gameManager.leggioTwo.animator = gameManager.leggioTwo.gameObject.AddComponent<Animator>();
		gameManager.canvaOne = Oggetto(oggetto, "CanvaOne", Vector3.zero).AddComponent<Canvas>();
		gameManager.canvaTwo = Oggetto(oggetto, "CanvaTwo", Vector3.zero).AddComponent<Canvas>();
		foreach (Canvas canva in new[] { gameManager.canvaOne, gameManager.canvaTwo })
		{
			ScudoEnergia scudo = Oggetto(canva.gameObject, "ScudoEnergia", Vector3.zero).AddComponent<ScudoEnergia>();
			scudo.scudo = Oggetto(scudo.gameObject, "Scudo", Vector3.zero);
			scudo.scudo.AddComponent<SpriteRenderer>();
			scudo.scudo.SetActive(false);
		}
	}

	/// <summary>A bumper: a trigger ring whose entry pushes the ball on, around a solid bouncy core.</summary>
	static void CreaBumperPinball(GameObject radice, ControllerPinball controller, Vector2 posizione)
	{
		GameObject oggetto = Oggetto(radice, "Bumper", posizione);
		CircleCollider2D anello = oggetto.AddComponent<CircleCollider2D>();
		anello.radius = 0.45f;
		anello.isTrigger = true;
		CircleCollider2D nucleo = oggetto.AddComponent<CircleCollider2D>();
		nucleo.radius = 0.3f;
		nucleo.sharedMaterial = new PhysicsMaterial2D { bounciness = 0.6f };
		BumperPinball bumper = oggetto.AddComponent<BumperPinball>();
		bumper.potenzaBumper = 4;
		bumper.pallina = controller.pallina;
		bumper.suonoBumper = Suono("bumper");
	}

	/// <summary>
	/// The ladybug that pops up (grown to 0.45 by AppariBumper, hidden until then): a solid round
	/// body, its wings folded on its back and the marks of their open poses.
	/// </summary>
	static GameObject CoccinellaPinball(GameObject radice, Vector2 posizione)
	{
		GameObject oggetto = Oggetto(radice, "Coccinella", posizione);
		oggetto.transform.localScale = Vector3.zero;
		oggetto.AddComponent<CircleCollider2D>().radius = 1;
		oggetto.AddComponent<SpriteRenderer>();
		CoccinellaBumper coccinella = oggetto.AddComponent<CoccinellaBumper>();
		coccinella.potenza = 3;
		coccinella.velocitaAperturaAli = 5;
		coccinella.velocitaChiusuraAli = 2;
		coccinella.curvaAperturaAli = AnimationCurve.Linear(0, 0, 1, 1);
		coccinella.curvaChiusuraAli = AnimationCurve.Linear(0, 0, 1, 1);
		coccinella.suonoCoccinella = Suono("coccinella");
		coccinella.alaSinistra = Oggetto(oggetto, "AlaSinistra", oggetto.transform.position);
		coccinella.alaSinistra.AddComponent<SpriteRenderer>();
		coccinella.alaDestra = Oggetto(oggetto, "AlaDestra", oggetto.transform.position);
		coccinella.alaDestra.AddComponent<SpriteRenderer>();
		coccinella.rotazioneAlaSinistra = Oggetto(oggetto, "AlaSinistraAperta", oggetto.transform.position).transform;
		coccinella.rotazioneAlaSinistra.localRotation = Quaternion.Euler(0, 0, 60);
		coccinella.rotazioneAlaDestra = Oggetto(oggetto, "AlaDestraAperta", oggetto.transform.position).transform;
		coccinella.rotazioneAlaDestra.localRotation = Quaternion.Euler(0, 0, -60);
		return oggetto;
	}

	/// <summary>A player's half of the screen, whose finger holds up the arms of those numbers.</summary>
	static Touchable AreaToccoPinball(GameObject radice, string nome, float y, ControllerPinball controller, params int[] bracci)
	{
		GameObject area = Oggetto(radice, nome, new Vector3(0, y));
		BoxCollider2D collider = area.AddComponent<BoxCollider2D>();
		collider.size = new Vector2(6, 5);
		collider.isTrigger = true;
		Touchable touchable = area.AddComponent<Touchable>();
		foreach (int braccio in bracci)
		{
			touchable.eventi.onPress.AddListener(tocco => controller.PremiBraccio(braccio));
			touchable.eventi.onRelease.AddListener(tocco => controller.LasciaBraccio(braccio));
		}
		return touchable;
	}

	/// <summary>
	/// An arm 1.3 long from its pivot, lying at that angle: a kinematic body on a hinge at the pivot,
	/// whose motor turns it 40 degrees towards <paramref name="versoSalita"/> (1 anticlockwise, -1
	/// clockwise) while raised and back while dropped.
	/// </summary>
	static BraccioPinball CreaBraccioPinball(GameObject radice, Touchable trigger, Vector2 perno, float angolo, float versoSalita)
	{
		GameObject oggetto = Oggetto(radice, "Braccio", perno);
		oggetto.transform.rotation = Quaternion.Euler(0, 0, angolo);
		BoxCollider2D collider = oggetto.AddComponent<BoxCollider2D>();
		collider.size = new Vector2(1.45f, 0.2f);
		collider.offset = new Vector2(0.575f, 0);
		oggetto.AddComponent<Rigidbody2D>().isKinematic = true;
		oggetto.AddComponent<SpriteRenderer>();
		HingeJoint2D vincolo = oggetto.AddComponent<HingeJoint2D>();
		vincolo.useMotor = true;
		vincolo.motor = new JointMotor2D { motorSpeed = -500 * versoSalita };
		vincolo.useLimits = true;
		vincolo.limits = new JointAngleLimits2D { min = Mathf.Min(0, 40 * versoSalita), max = Mathf.Max(0, 40 * versoSalita) };
		BraccioPinball braccio = oggetto.AddComponent<BraccioPinball>();
		braccio.vincolo = vincolo;
		braccio.trigger = trigger;
		// Raising drives the motor at -potenzaSalita, dropping at potenzaDiscesa.
		braccio.potenzaSalita = braccio.potenzaDiscesa = -500 * versoSalita;
		braccio.suono = Suono("braccio");
		return braccio;
	}
}

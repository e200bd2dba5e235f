using UnityEngine;

public static partial class ScenaGioco
{
	static readonly bool astronavi = Registra(nameof(ControllerAstronavi), -1, CreaAstronavi);

	/// <summary>
	/// Spaceships: the sky is the screen, whose edges are the corner limits the ships wrap across;
	/// red's ship starts low facing up, blue's high facing down. Each player's joystick covers their
	/// half of the screen (red's the lower) with its centre in the middle of it, at (0, -2.5) and
	/// (0, 2.5): a finger dragged away from the centre steers that way with the engine on. The star
	/// and the black hole (which appears within the box of limiteBox1 and limiteBox2) wait off
	/// until their timers bring them.
	/// </summary>
	public static void CreaAstronavi()
	{
		GameObject radice = Radice(nameof(ControllerAstronavi));
		Camera telecamera = Telecamera(radice, 5);
		Oggetto(radice, "Sfondo", new Vector3(0, 0, 1)).AddComponent<SpriteRenderer>();
		ControllerAstronavi controller = Oggetto(radice, "Controller", Vector3.zero).AddComponent<ControllerAstronavi>();
		controller.punteggioPerVincere = 5;
		controller.differenzaDiPunteggioPerEstremiDifficolta = 3;
		controller.intervalloDifficoltaEasy = new Vector2(0.3f, 0.5f);
		controller.intervalloDifficoltaMedium = new Vector2(0.5f, 0.75f);
		controller.intervalloDifficoltaHard = new Vector2(0.75f, 1);
		controller.sogliaStella = 1.5f;
		controller.sogliaBucoNero = 8;
		controller.tempoRimaneBucoNero = 4;
		controller.velocitaEntrata = 4;
		controller.velocitaUscita = 4;

		Vector2 angolo = new Vector2(telecamera.orthographicSize * telecamera.aspect, telecamera.orthographicSize);
		controller.limiteBassoSx = Oggetto(radice, "LimiteBassoSx", -angolo).transform;
		controller.limiteAltoDx = Oggetto(radice, "LimiteAltoDx", angolo).transform;
		controller.limiteBox1 = Oggetto(radice, "LimiteBox1", new Vector3(-1.5f, -2.5f)).transform;
		controller.limiteBox2 = Oggetto(radice, "LimiteBox2", new Vector3(1.5f, 2.5f)).transform;

		controller.stella = CorpoCelesteAstronavi(radice, "Stella", 0.35f);
		controller.bucoNero = CorpoCelesteAstronavi(radice, "BucoNero", 1.5f);
		controller.suonoBucoNero = controller.gameObject.AddComponent<AudioSource>();
		controller.suonoBucoNero.clip = Suono("bucoNero");
		controller.suonoBucoNero.loop = true;
		controller.suonoStella = Suono("stella");
		controller.suonoStellaCreata = Suono("stellaCreata");

		GameObject canvas = BootScene.Figlio(radice, "Canvas");
		canvas.AddComponent<Canvas>();
		controller.astronaveRosso = AstronaveAstronavi(radice, canvas, controller, Giocatore.ROSSO, new Color(1, 0.3f, 0.3f));
		controller.astronaveBlu = AstronaveAstronavi(radice, canvas, controller, Giocatore.BLU, new Color(0.3f, 0.5f, 1));
		radice.SetActive(true);
	}

	/// <summary>The star or the black hole: a blank sprite with a round trigger of that radius, off.</summary>
	static GameObject CorpoCelesteAstronavi(GameObject radice, string nome, float raggio)
	{
		GameObject oggetto = Oggetto(radice, nome, Vector3.zero);
		oggetto.AddComponent<SpriteRenderer>();
		CircleCollider2D collider = oggetto.AddComponent<CircleCollider2D>();
		collider.radius = raggio;
		collider.isTrigger = true;
		oggetto.SetActive(false);
		return oggetto;
	}

	/// <summary>
	/// A ship (a round body that floats, its nose, aura, trail, engine flame and engine noise) 3.5
	/// from the centre on its player's side, and its player's joystick.
	/// </summary>
	static Astronave AstronaveAstronavi(GameObject radice, GameObject canvas, ControllerAstronavi controller, Giocatore giocatore, Color colore)
	{
		float lato = giocatore == Giocatore.ROSSO ? -1 : 1;
		Vector3 posizione = new Vector3(0, 3.5f * lato);
		GameObject oggetto = Oggetto(radice, "Astronave" + giocatore, posizione);
		oggetto.AddComponent<CircleCollider2D>().radius = 0.3f;
		Rigidbody2D corpo = oggetto.AddComponent<Rigidbody2D>();
		corpo.gravityScale = 0;
		corpo.drag = 1;
		Astronave astronave = oggetto.AddComponent<Astronave>();
		astronave.giocatore = giocatore;
		astronave.controller = controller;
		astronave.potenzaMotori = 5;
		astronave.velocitaLerpRotazione = 10;
		astronave.velocitaMinimaPerAurea = 2.5f;
		astronave.velocitaMassimaPerAurea = 4.5f;
		astronave.potenzaRimbalzo = 2;
		astronave.coloreAurea = colore;
		astronave.coloreSfondo = new Color(colore.r, colore.g, colore.b, 0);
		astronave.mesh = Oggetto(oggetto, "Mesh", posizione).transform;
		astronave.mesh.gameObject.AddComponent<SpriteRenderer>();
		astronave.mesh.rotation = Quaternion.Euler(0, 0, giocatore == Giocatore.ROSSO ? 0 : 180);
		astronave.spriteAurea = Oggetto(oggetto, "Aurea", posizione).AddComponent<SpriteRenderer>();
		astronave.trailAurea = oggetto.AddComponent<TrailRenderer>();
		astronave.particellaMotore = Oggetto(astronave.mesh.gameObject, "Motore", posizione + Vector3.up * 0.3f * lato).AddComponent<ParticleSystem>();
		astronave.rumoreMotore = oggetto.AddComponent<AudioSource>();
		astronave.rumoreMotore.clip = Suono("motore");
		astronave.rumoreMotore.loop = true;
		astronave.suonoImpattoAsteroide = Suono("impattoAsteroide");
		astronave.joystick = JoystickAstronavi(canvas, astronave, new Vector2(Screen.width / 2f, Screen.height * (2 + lato) / 4));
		return astronave;
	}

	/// <summary>
	/// A static joystick on the overlay canvas over its player's half of the screen (centred there,
	/// in pixels), reaching 150 pixels, whose press, drag and release reach the ship.
	/// </summary>
	static JoystickMobile JoystickAstronavi(GameObject canvas, Astronave astronave, Vector2 centro)
	{
		JoystickMobile joystick = JoystickSchermo(canvas, canvas.GetComponent<Canvas>(), "Joystick" + astronave.giocatore, centro, Screen.height / 2f, 150);
		joystick.eventoOnPress.AddListener(astronave.OnPress);
		joystick.eventoOnKeep.AddListener(direzione => astronave.OnKeep());
		joystick.eventoOnRelease.AddListener(astronave.OnRelease);
		return joystick;
	}
}

using System.Collections.Generic;
using UnityEngine;

public static partial class ScenaGioco
{
	static readonly bool snake = Registra(nameof(ControllerSnake), -1, CreaSnake);

	/// <summary>
	/// Snake: the arena is the screen (10 units up and down from the centre, 5.625 either side),
	/// its edges the controller's limits, inside a band of trigger walls 0.6 wide: the left and
	/// right ones tagged LatoShort, the top and bottom ones LatoLong, as the snake's bounce reads
	/// them. Red's snake starts at (-2.5, -5.5) heading up, blue's at (2.5, 5.5) heading down.
	/// Each player's joystick covers their half of the screen (red's the lower) with its centre in
	/// the middle of it, at (0, -5) and (0, 5): a finger dragged away from the centre turns the
	/// snake that way.
	/// </summary>
	public static void CreaSnake()
	{
		GameObject radice = Radice(nameof(ControllerSnake));
		Camera telecamera = Telecamera(radice, 10);
		Oggetto(radice, "Sfondo", new Vector3(0, 0, 1)).AddComponent<SpriteRenderer>();
		ControllerSnake controller = Oggetto(radice, "Controller", Vector3.zero).AddComponent<ControllerSnake>();
		controller.punteggioPerVincere = 5;
		controller.differenzaDiPunteggioPerEstremiDifficolta = 3;
		controller.intervalloDifficoltaEasy = new Vector2(0.3f, 0.5f);
		controller.intervalloDifficoltaMedium = new Vector2(0.5f, 0.75f);
		controller.intervalloDifficoltaHard = new Vector2(0.75f, 1);
		controller.sogliaAzioneEasy = new Vector2(0.6f, 0.9f);
		controller.sogliaAzioneMedium = new Vector2(0.3f, 0.5f);
		controller.sogliaAzioneHard = new Vector2(0.1f, 0.2f);
		controller.suonoTempo = Suono("tempo");
		controller.larghezzaTeletrasporto = 1.2f;

		float x = telecamera.orthographicSize * telecamera.aspect, y = telecamera.orthographicSize;
		controller.limiteDestro = Oggetto(radice, "LimiteDestro", new Vector3(x, 0)).transform;
		controller.limiteSinistro = Oggetto(radice, "LimiteSinistro", new Vector3(-x, 0)).transform;
		controller.limiteAlto = Oggetto(radice, "LimiteAlto", new Vector3(0, y)).transform;
		controller.limiteBasso = Oggetto(radice, "LimiteBasso", new Vector3(0, -y)).transform;
		MuroSnake(radice, "LatoShort", new Vector3(x - 0.3f, 0), new Vector2(0.6f, 2 * y));
		MuroSnake(radice, "LatoShort", new Vector3(-x + 0.3f, 0), new Vector2(0.6f, 2 * y));
		MuroSnake(radice, "LatoLong", new Vector3(0, y - 0.3f), new Vector2(2 * x, 0.6f));
		MuroSnake(radice, "LatoLong", new Vector3(0, -y + 0.3f), new Vector2(2 * x, 0.6f));

		GameObject canvas = BootScene.Figlio(radice, "Canvas");
		canvas.AddComponent<Canvas>();
		controller.serpenteRosso = SerpenteSnake(radice, canvas, controller, Giocatore.ROSSO, new Color(1, 0.3f, 0.3f));
		controller.serpenteBlu = SerpenteSnake(radice, canvas, controller, Giocatore.BLU, new Color(0.3f, 0.5f, 1));
		radice.SetActive(true);
	}

	static void MuroSnake(GameObject radice, string lato, Vector3 posizione, Vector2 dimensione)
	{
		GameObject muro = Oggetto(radice, lato, posizione);
		muro.tag = lato;
		BoxCollider2D collider = muro.AddComponent<BoxCollider2D>();
		collider.size = dimensione;
		collider.isTrigger = true;
		muro.AddComponent<SpriteRenderer>();
	}

	/// <summary>
	/// A snake: a head (a round trigger of radius 0.5 on a kinematic body, the sprite, whose
	/// material the pieces copy, and the smoke), its first piece 2.1 behind the head (a round
	/// trigger of radius 0.8 tagged Corpo on a body of its own, so the walls it crosses don't reach
	/// the snake's bounce), a pool of body pieces (round triggers of radius 0.5 tagged Corpo), its
	/// player with the player's canvas, and the joystick on that canvas.
	/// </summary>
	static Snake SerpenteSnake(GameObject radice, GameObject canvas, ControllerSnake controller, Giocatore giocatore, Color colore)
	{
		float lato = giocatore == Giocatore.ROSSO ? -1 : 1;
		GameObject oggetto = Oggetto(radice, "Serpente" + giocatore, new Vector3(2.5f * lato, 5.5f * lato));
		oggetto.transform.rotation = Quaternion.Euler(0, 0, giocatore == Giocatore.ROSSO ? 0 : 180);
		CircleCollider2D testa = oggetto.AddComponent<CircleCollider2D>();
		testa.radius = 0.5f;
		testa.isTrigger = true;
		oggetto.AddComponent<Rigidbody2D>().isKinematic = true;

		Snake serpente = oggetto.AddComponent<Snake>();
		serpente.controllerLivello = controller;
		serpente.modificatoreVelocita = 4;
		serpente.velocitaLerp = 6;
		serpente.sogliaSecondiNuovoPezzo = 0.25f;
		serpente.sogliaSecondiCambioDirezione = 0.5f;
		serpente.listaPezziAggiunti = new List<GameObject>();
		serpente.suonoHiss = Suono("hiss");
		serpente.suonoHissLow = Suono("hissLow");
		serpente.suonoPuff = Suono("puff");

		serpente.testa = Oggetto(oggetto, "Testa", oggetto.transform.position).AddComponent<SpriteRenderer>();
		serpente.testa.material = new Material { name = "Serpente" + giocatore, color = colore };
		serpente.testa.color = colore;
		GameObject primoPezzo = Oggetto(oggetto, "PrimoPezzo", oggetto.transform.TransformPoint(new Vector3(0, -2.1f)));
		primoPezzo.tag = "Corpo";
		serpente.primoPezzo = primoPezzo.AddComponent<SpriteRenderer>();
		serpente.primoPezzo.color = colore;
		CircleCollider2D collo = primoPezzo.AddComponent<CircleCollider2D>();
		collo.radius = 0.8f;
		collo.isTrigger = true;
		primoPezzo.AddComponent<Rigidbody2D>().isKinematic = true;
		serpente.particellaFumo = Oggetto(oggetto, "Fumo", oggetto.transform.position).AddComponent<ParticleSystem>();

		GameObject pezzo = Oggetto(radice, "Pezzo" + giocatore, Vector3.zero);
		pezzo.tag = "Corpo";
		pezzo.AddComponent<SpriteRenderer>().color = colore;
		CircleCollider2D colliderPezzo = pezzo.AddComponent<CircleCollider2D>();
		colliderPezzo.radius = 0.5f;
		colliderPezzo.isTrigger = true;
		pezzo.SetActive(false);
		serpente.poolCorpo = Pool(radice, "PoolCorpo" + giocatore, pezzo, 40);

		GameObject canvasGiocatore = BootScene.Figlio(canvas, "Canvas" + giocatore);
		serpente.giocatore = oggetto.AddComponent<GiocatoreSnake>();
		serpente.giocatore.canvasGiocatore = canvasGiocatore.AddComponent<CanvasGiocatore>();
		serpente.joystick = JoystickSnake(canvas, canvasGiocatore, serpente, giocatore, new Vector2(Screen.width / 2f, Screen.height * (2 + lato) / 4));
		return serpente;
	}

	/// <summary>
	/// A static joystick on the player's canvas over its player's half of the screen (centred
	/// there, in pixels), reaching 150 pixels; a drag outside its dead zone turns the snake, and
	/// the stick let go (no direction) leaves the snake on its way.
	/// </summary>
	static JoystickMobile JoystickSnake(GameObject canvas, GameObject canvasGiocatore, Snake serpente, Giocatore giocatore, Vector2 centro)
	{
		JoystickMobile joystick = JoystickSchermo(canvasGiocatore, canvas.GetComponent<Canvas>(), "Joystick" + giocatore, centro, Screen.height / 2f, 150);
		joystick.eventoOnKeep.AddListener(direzione =>
		{
			if (direzione != Vector2.zero)
				serpente.OnJoystickMoved();
		});
		return joystick;
	}
}

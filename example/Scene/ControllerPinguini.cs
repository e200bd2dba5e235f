using UnityEngine;

public static partial class ScenaGioco
{
	static readonly bool pinguini = Registra(nameof(ControllerPinguini), -1, CreaPinguini);

	/// <summary>
	/// Penguins, seen from above: the ice from x -2.3 to 2.3 and y -3.5 to 3.5, with the water all
	/// round it and a round hole of water of radius 0.45 in its middle (triggers on the layer Buco); red's
	/// penguin at (0, -2.6), blue's at (0, 2.6); four fishing holes, at (-1.4, -2.6), (1.4, 2.6),
	/// (1.4, -1) and (-1.4, 1), each sending out its sardine a second after it starts; and each
	/// player's joystick across the bottom (red) or the top (blue) of the screen, on an overlay canvas
	/// whose units are the screen's pixels. Five fish win.
	/// </summary>
	public static void CreaPinguini()
	{
		GameObject radice = Radice(nameof(ControllerPinguini));
		Camera telecamera = Telecamera(radice, 5);
		Oggetto(radice, "Ghiaccio", new Vector3(0, 0, 1)).AddComponent<SpriteRenderer>();

		ControllerPinguini controller = Oggetto(radice, "Controller", Vector3.zero).AddComponent<ControllerPinguini>();
		controller.punteggioPerVincere = 5;
		controller.tempoMangia = 1;
		controller.differenzaDiPunteggioPerEstremiDifficolta = 2;
		controller.intervalloDifficoltaEasy = new Vector2(0.4f, 0.6f);
		controller.intervalloDifficoltaMedium = new Vector2(0.6f, 0.8f);
		controller.intervalloDifficoltaHard = new Vector2(0.8f, 1);

		GameObject acqua = Oggetto(radice, "Acqua", Vector3.zero);
		AcquaPinguini(acqua, new Vector2(-3.3f, 0), new Vector2(2, 12));
		AcquaPinguini(acqua, new Vector2(3.3f, 0), new Vector2(2, 12));
		AcquaPinguini(acqua, new Vector2(0, -4.5f), new Vector2(8, 2));
		AcquaPinguini(acqua, new Vector2(0, 4.5f), new Vector2(8, 2));
		GameObject buca = Oggetto(acqua, "Buca", Vector3.zero);
		buca.layer = LayerMask.NameToLayer("Buco");
		CircleCollider2D bordoBuca = buca.AddComponent<CircleCollider2D>();
		bordoBuca.radius = 0.45f;
		bordoBuca.isTrigger = true;
		buca.AddComponent<SpriteRenderer>();

		controller.pesci = new[]
		{
			PesceInBucoPinguini(radice, new Vector3(-1.4f, -2.6f)),
			PesceInBucoPinguini(radice, new Vector3(1.4f, 2.6f)),
			PesceInBucoPinguini(radice, new Vector3(1.4f, -1)),
			PesceInBucoPinguini(radice, new Vector3(-1.4f, 1))
		};

		GameObject canvas = new GameObject("Canvas", typeof(RectTransform));
		canvas.transform.SetParent(radice.transform, false);
		((RectTransform)canvas.transform).sizeDelta = new Vector2(Screen.width, Screen.height);
		canvas.transform.position = new Vector3(Screen.width / 2f, Screen.height / 2f);
		Canvas canvasUI = canvas.AddComponent<Canvas>();

		controller.pinguinoRosso = PinguinoPinguini(radice, controller, Giocatore.ROSSO, new Vector3(0, -2.6f));
		controller.pinguinoBlu = PinguinoPinguini(radice, controller, Giocatore.BLU, new Vector3(0, 2.6f));
		controller.pinguinoRosso.joystick = JoystickSchermo(canvasUI, telecamera, Giocatore.ROSSO, -4.3f, 1.4f, 0.6f);
		controller.pinguinoBlu.joystick = JoystickSchermo(canvasUI, telecamera, Giocatore.BLU, 4.3f, 1.4f, 0.6f);
		radice.SetActive(true);
	}

	/// <summary>A stretch of water: a trigger box on the layer Buco.</summary>
	static void AcquaPinguini(GameObject acqua, Vector2 centro, Vector2 dimensione)
	{
		GameObject oggetto = Oggetto(acqua, "Mare", centro);
		oggetto.layer = LayerMask.NameToLayer("Buco");
		BoxCollider2D area = oggetto.AddComponent<BoxCollider2D>();
		area.size = dimensione;
		area.isTrigger = true;
	}

	/// <summary>
	/// A fishing hole there and its sardine inside it, hidden until it comes out: a trigger of radius 0.2
	/// on the layer Pesce Terra, with its splash.
	/// </summary>
	static PescePinguni PesceInBucoPinguini(GameObject radice, Vector3 posizione)
	{
		GameObject oggettoBuco = Oggetto(radice, "BucoPesce", posizione);
		oggettoBuco.AddComponent<SpriteRenderer>();
		BucoPinguini buco = oggettoBuco.AddComponent<BucoPinguini>();
		buco.attesa = 1;
		buco.autoVita = true;

		GameObject oggettoPesce = Oggetto(oggettoBuco, "Sardina", posizione);
		oggettoPesce.layer = LayerMask.NameToLayer("Pesce Terra");
		oggettoPesce.AddComponent<SpriteRenderer>();
		CircleCollider2D collisore = oggettoPesce.AddComponent<CircleCollider2D>();
		collisore.radius = 0.2f;
		collisore.isTrigger = true;
		PescePinguni pesce = oggettoPesce.AddComponent<PescePinguni>();
		pesce.tipo = Pesci.Sardina;
		pesce.velocita = "Lento";
		pesce.collisore = collisore;
		pesce.sederi = new PescePinguni.Sede { raccontoBuco = buco };
		pesce.particelleSplash = Oggetto(oggettoPesce, "Splash", posizione).AddComponent<ParticleSystem>();
		pesce.durataUscita = 0.3f;
		oggettoPesce.SetActive(false);
		buco.pesce = pesce;
		return pesce;
	}

	/// <summary>
	/// A penguin: a round body of radius 0.3 without gravity on ice that slows it (drag 1), on the layer
	/// Pinguino, its body to colour, its shadow, its trail, its sounds of walking and
	/// sliding, and its two materials (the slide's bounces off what it meets, the walk's does not).
	/// </summary>
	static Pinguino PinguinoPinguini(GameObject radice, ControllerPinguini controller, Giocatore giocatore, Vector3 posizione)
	{
		GameObject oggetto = Oggetto(radice, "Pinguino" + giocatore, posizione);
		oggetto.layer = LayerMask.NameToLayer("Pinguino");
		CircleCollider2D collisore = oggetto.AddComponent<CircleCollider2D>();
		collisore.radius = 0.3f;
		Rigidbody2D corpo = oggetto.AddComponent<Rigidbody2D>();
		corpo.gravityScale = 0;
		corpo.drag = 1;

		Pinguino pinguino = oggetto.AddComponent<Pinguino>();
		pinguino.giocatore = giocatore;
		pinguino.coloreRosso = Color.red;
		pinguino.coloreBlu = Color.blue;
		pinguino.velocitaCamminata = 6;
		pinguino.velocitaCamminataCPU = 6;
		pinguino.velocitaScivolata = 1.5f;
		pinguino.sogliaFermo = 0.3f;
		pinguino.velocitaLerpRotazione = 10;
		pinguino.velocitaMassimaCamminata = 2;
		pinguino.velocitaMassimaScivolata = 3.5f;
		pinguino.layerBuco = LayerMask.GetMask("Buco");
		pinguino.controller = controller;
		pinguino.myRigid = corpo;
		pinguino.collisore = collisore;
		pinguino.myCollider = collisore;
		pinguino.materialeScivolata = new PhysicsMaterial2D { bounciness = 0.8f };
		pinguino.materialeCamminata = new PhysicsMaterial2D { bounciness = 0 };
		pinguino.animator = oggetto.AddComponent<Animator>();
		pinguino.audioScivolata = oggetto.AddComponent<AudioSource>();
		pinguino.audioCamminata = Oggetto(oggetto, "AudioCamminata", posizione + new Vector3(0.06f, 0.04f)).AddComponent<AudioSource>();

		pinguino.corpo = Oggetto(oggetto, "Corpo", posizione).transform;
		pinguino.partiDaColorare = new[] { pinguino.corpo.gameObject.AddComponent<SpriteRenderer>() };
		pinguino.ombra = Oggetto(oggetto, "Ombra", posizione).transform;
		pinguino.ombra.gameObject.AddComponent<SpriteRenderer>();
		pinguino.pernoScia = Oggetto(oggetto, "PernoScia", posizione).transform;
		pinguino.scia = pinguino.pernoScia.gameObject.AddComponent<TrailRenderer>();

		pinguino.suoniPescePreso = new[] { Suono("pescePreso") };
		pinguino.suoniCaduta = new[] { Suono("caduta") };
		pinguino.suoniMangia = new[] { Suono("mangia") };
		return pinguino;
	}
}

using UnityEngine;

public static partial class ScenaGioco
{
	static readonly bool traffico = Registra(nameof(ControllerTraffico), -1, CreaTraffico);

	/// <summary>
	/// Traffic, seen from above: a road up the screen from x -2 to 2 (its edges; past them, or past
	/// y -3.6 and 3.6, a car falls) scrolling down at 4 a second, with its right lane at x 1 and its
	/// left at x -1. Red's car starts in the right lane and blue's in the left, side by side at y 0,
	/// both heading up the road; a car is round, of radius 0.35, on the layer 10 of the cars, and has 3
	/// lives. Two obstacles (a bus, a car or a truck) wait above the road, one 1 second and one 3.5,
	/// then come down their lanes at 0.4 to 0.8 of the road's speed. Each player's joystick lies
	/// across their end of the screen (red's at y -4.3, blue's at 4.3), on an overlay canvas whose
	/// units are the screen's pixels. The screen's black-and-white effect is part of the scene.
	/// Three falls win.
	/// </summary>
	public static void CreaTraffico()
	{
		GameObject radice = Radice(nameof(ControllerTraffico));
		Camera telecamera = Telecamera(radice, 5);

		ControllerTraffico controller = Oggetto(radice, "Controller", Vector3.zero).AddComponent<ControllerTraffico>();
		controller.punteggioPerVincere = 3;
		controller.differenzaDiPunteggioPerEstremiDifficolta = 2;
		controller.intervalloDifficoltaEasy = new Vector2(0.3f, 0.5f);
		controller.intervalloDifficoltaMedium = new Vector2(0.5f, 0.75f);
		controller.intervalloDifficoltaHard = new Vector2(0.75f, 1);
		controller.velocitaCorsa = 4;
		controller.sogliaResetStrada = 10;
		controller.sogliaResetOstacoli = 7;
		controller.minX = -2;
		controller.maxX = 2;
		controller.minY = -3.6f;
		controller.maxY = 3.6f;
		controller.colori = new[] { Color.red, Color.blue, Color.green, Color.yellow, Color.white };
		controller.strada = Oggetto(radice, "Strada", new Vector3(0, 0, 1)).transform;
		controller.strada.gameObject.AddComponent<SpriteRenderer>();
		controller.posizioneCorsiaDestra = Oggetto(radice, "CorsiaDestra", new Vector3(1, 0)).transform;
		controller.posizioneCorsiaSinistra = Oggetto(radice, "CorsiaSinistra", new Vector3(-1, 0)).transform;
		controller.puntoDiCaduta = Oggetto(radice, "PuntoDiCaduta", new Vector3(0, -6)).transform;

		EffettoVisivo effetto = Oggetto(radice, "EffettoVisivo", new Vector3(0, 0, -1)).AddComponent<EffettoVisivo>();
		effetto.filtro = effetto.gameObject.AddComponent<SpriteRenderer>();
		effetto.filtro.color = new Color(0.5f, 0.5f, 0.5f, 0);

		GameObject canvas = new GameObject("Canvas", typeof(RectTransform));
		canvas.transform.SetParent(radice.transform, false);
		((RectTransform)canvas.transform).sizeDelta = new Vector2(Screen.width, Screen.height);
		canvas.transform.position = new Vector3(Screen.width / 2f, Screen.height / 2f);
		Canvas canvasUI = canvas.AddComponent<Canvas>();

		controller.macchinine = new[]
		{
			MacchininaTrafficoScena(radice, controller, JoystickSchermo(canvasUI, telecamera, Giocatore.ROSSO, -4.3f, 1.4f, 0.6f), Giocatore.ROSSO, Color.red, new Vector3(1, 0)),
			MacchininaTrafficoScena(radice, controller, JoystickSchermo(canvasUI, telecamera, Giocatore.BLU, 4.3f, 1.4f, 0.6f), Giocatore.BLU, Color.blue, new Vector3(-1, 0))
		};
		controller.ostacoli = new[]
		{
			OstacoloTrafficoScena(radice, controller, 1, new Vector3(1, 7)),
			OstacoloTrafficoScena(radice, controller, 3.5f, new Vector3(-1, 7))
		};
		radice.SetActive(true);
	}

	/// <summary>
	/// A player's car in its own holder (which goes when the car blows up): a round body without
	/// gravity that the traffic shoves (drag 5), its mesh, its two tilting parts, its particles, its
	/// engine and sounds, and the side of its player; its stick drives it.
	/// </summary>
	static MacchininaTraffico MacchininaTrafficoScena(GameObject radice, ControllerTraffico controller, JoystickMobile joystick, Giocatore giocatore, Color colore, Vector3 posizione)
	{
		GameObject contenitore = Oggetto(radice, "Macchina" + giocatore, posizione);
		GameObject oggetto = Oggetto(contenitore, "Macchinina", posizione);
		oggetto.layer = 10;
		oggetto.AddComponent<CircleCollider2D>().radius = 0.35f;
		Rigidbody2D corpo = oggetto.AddComponent<Rigidbody2D>();
		corpo.gravityScale = 0;
		corpo.drag = 5;

		GiocatoreTraffico lato = oggetto.AddComponent<GiocatoreTraffico>();
		lato.giocatore = giocatore;
		lato.controller = controller;

		MacchininaTraffico macchina = oggetto.AddComponent<MacchininaTraffico>();
		macchina.giocatore = lato;
		macchina.colore = colore;
		macchina.velocitaMovimento = 2.5f;
		macchina.potenzaRimbalzo = 1;
		macchina.velocitaLerpSterzo = 8;
		macchina.viteMassime = 3;
		macchina.tempoInvincibile = 1.5f;
		macchina.modificatoreDirezione = Vector2.up;
		macchina.frequenzaCPUMinima = 1;
		macchina.velocitaCaduta = 1;
		macchina.curvaAnimazioneCaduta = AnimationCurve.Linear(0, 1, 1, 1);
		macchina.emissioneParticelleFumo = new float[] { 0, 5, 15 };
		macchina.coloriParticelleFumo = new[] { Color.white, Color.gray, Color.black };
		macchina.joystick = joystick;
		macchina.myRigid = corpo;
		macchina.controller = controller;
		macchina.mesh = Oggetto(oggetto, "Mesh", posizione).transform;
		macchina.rotazioneMeshSu = Oggetto(macchina.mesh.gameObject, "RotazioneMeshSu", posizione).transform;
		macchina.rotazioneMeshGiu = Oggetto(macchina.rotazioneMeshSu.gameObject, "RotazioneMeshGiu", posizione).transform;
		macchina.meshMacchinina = macchina.rotazioneMeshGiu.gameObject.AddComponent<SpriteRenderer>();
		macchina.meshMacchinina.color = colore;
		macchina.motore = oggetto.AddComponent<AudioSource>();
		macchina.suonoSplash = Suono("splash");
		macchina.suonoDanno = Suono("danno");
		macchina.suonoImpatto = Suono("impatto");
		macchina.particelleFumo = Oggetto(oggetto, "Fumo", posizione).AddComponent<ParticleSystem>();
		macchina.particelleSpruzzo = Oggetto(oggetto, "Spruzzo", posizione).AddComponent<ParticleSystem>();
		macchina.particelleEsplosione = Oggetto(oggetto, "Esplosione", posizione).AddComponent<ParticleSystem>();
		macchina.particelleDanno = Oggetto(oggetto, "Danno", posizione).AddComponent<ParticleSystem>();
		joystick.eventoOnKeep.AddListener(macchina.OnJoystickKeep);
		return macchina;
	}

	/// <summary>
	/// An obstacle above the road that comes out after its delay: its bus (0.8 by 2.2), car (0.6 by
	/// 1) and truck (0.8 by 1.6), each a solid box without a body, the car and truck tinted from
	/// its palette.
	/// </summary>
	static OstacoloTraffico OstacoloTrafficoScena(GameObject radice, ControllerTraffico controller, float ritardo, Vector3 posizione)
	{
		GameObject oggetto = Oggetto(radice, "Ostacolo", posizione);
		OstacoloTraffico ostacolo = oggetto.AddComponent<OstacoloTraffico>();
		ostacolo.controller = controller;
		ostacolo.tipoOstacolo = OstacoloTraffico.TipoOstacoloTraffico.Macchina;
		ostacolo.delay = ritardo;
		ostacolo.velocitaAutobus = 0.4f;
		ostacolo.velocitaMacchina = 0.8f;
		ostacolo.velocitaCamion = 0.6f;
		ostacolo.coloriRandom = new[] { Color.green, Color.yellow, Color.white };
		ostacolo.oggettoAutobus = VeicoloTraffico(oggetto, "Autobus", posizione, new Vector2(0.8f, 2.2f));
		ostacolo.oggettoMacchina = VeicoloTraffico(oggetto, "Macchina", posizione, new Vector2(0.6f, 1));
		ostacolo.oggettoCamion = VeicoloTraffico(oggetto, "Camion", posizione, new Vector2(0.8f, 1.6f));
		ostacolo.meshMacchina = ostacolo.oggettoMacchina.GetComponent<SpriteRenderer>();
		ostacolo.meshCamion = ostacolo.oggettoCamion.GetComponent<SpriteRenderer>();
		return ostacolo;
	}

	static GameObject VeicoloTraffico(GameObject ostacolo, string nome, Vector3 posizione, Vector2 dimensione)
	{
		GameObject veicolo = Oggetto(ostacolo, nome, posizione);
		veicolo.AddComponent<BoxCollider2D>().size = dimensione;
		veicolo.AddComponent<SpriteRenderer>();
		veicolo.SetActive(false);
		return veicolo;
	}
}

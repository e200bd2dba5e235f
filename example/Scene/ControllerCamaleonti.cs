using UnityEngine;

public static partial class ScenaGioco
{
	static readonly bool camaleonti = Registra(nameof(ControllerCamaleonti), -1, CreaCamaleonti);

	/// <summary>
	/// Chameleons, under a camera 10 high: the field is the lower half of the world, with the
	/// chameleon at its bottom edge, at (0, -4.3), its mouth at (0, -3.8), and the dragonfly's area
	/// before it, x -2.3 to 2.3 and y -3.3 to -0.5 (its middle at (0, -1.9)); it comes in from
	/// (0, -6.5). A press on the field (a trigger over the lower half of the world) shoots the tongue
	/// there. The camera turns by 180 degrees for blue's turns, so that the field is always on the
	/// chameleon's player's half of the screen; the other player flies the dragonfly with the
	/// joystick over their own half (red's the lower), centred in it and reaching 150 pixels.
	/// </summary>
	public static void CreaCamaleonti()
	{
		GameObject radice = Radice(nameof(ControllerCamaleonti));
		Camera telecamera = Telecamera(radice, 5);
		Oggetto(radice, "Stagno", new Vector3(0, -2.5f, 1)).AddComponent<SpriteRenderer>();

		ControllerCamaleonti controller = Oggetto(radice, "Controller", Vector3.zero).AddComponent<ControllerCamaleonti>();
		controller.punteggioPerVincere = 5;
		controller.differenzaDiPunteggioPerEstremiDifficolta = 3;
		controller.intervalloDifficoltaEasy = new Vector2(0.2f, 0.45f);
		controller.intervalloDifficoltaMedium = new Vector2(0.45f, 0.7f);
		controller.intervalloDifficoltaHard = new Vector2(0.7f, 1);
		controller.tentativiMassimi = 3;
		controller.intervalloFrequenzaCPU = new Vector2(0.8f, 2.5f);
		controller.intervalloFrequenzaCPULibellula = new Vector2(0.4f, 1.5f);
		controller.intervalloPrecisioneCPU = new Vector2(0.5f, 1);
		controller.telecamera = telecamera.transform;

		controller.libellulaCamaleonte = LibellulaCamaleonti(radice, controller);
		controller.camaleonte = CamaleonteCamaleonti(radice, controller);

		GameObject canvas = BootScene.Figlio(radice, "Canvas");
		canvas.AddComponent<Canvas>();
		controller.joystickRosso = JoystickCamaleonti(canvas, controller.libellulaCamaleonte, Giocatore.ROSSO);
		controller.joystickBlu = JoystickCamaleonti(canvas, controller.libellulaCamaleonte, Giocatore.BLU);
		radice.SetActive(true);
	}

	/// <summary>
	/// The dragonfly: its body and its shadow, blank sprites, flying at 3 within its area, caught by
	/// a tongue within 0.4; it shrinks away when swallowed and grows back in the middle.
	/// </summary>
	static LibellulaCamaleonte LibellulaCamaleonti(GameObject radice, ControllerCamaleonti controller)
	{
		Box area = Oggetto(radice, "AreaLibellula", Vector3.zero).AddComponent<Box>();
		area.tipoBox = Box.TipoBox.Coordinate;
		area.xMinima = -2.3f;
		area.xMassima = 2.3f;
		area.yMinima = -3.3f;
		area.yMassima = -0.5f;

		GameObject oggetto = Oggetto(radice, "Libellula", new Vector3(0, -1.9f));
		LibellulaCamaleonte libellula = oggetto.AddComponent<LibellulaCamaleonte>();
		libellula.controller = controller;
		libellula.areaMovimento = area;
		libellula.velocita = 3;
		libellula.raggio = 0.4f;
		libellula.mesh = Oggetto(oggetto, "Mesh", oggetto.transform.position).transform;
		libellula.mesh.gameObject.AddComponent<SpriteRenderer>();
		libellula.ombra = Oggetto(oggetto, "Ombra", oggetto.transform.position + new Vector3(0, 0, 0.5f)).transform;
		libellula.ombra.gameObject.AddComponent<SpriteRenderer>();
		libellula.transizione = oggetto.AddComponent<Transizione>();
		libellula.transizione.ENTRATA = true;
		foreach (Transizione.AnimazioneCompleta animazione in new[] { libellula.transizione.animazioneEntrata, libellula.transizione.animazioneUscita })
		{
			animazione.SCALA = true;
			animazione.scala.scala = Vector3.zero;
			animazione.scala.parametri.durata = 0.2f;
		}
		return libellula;
	}

	/// <summary>
	/// The chameleon with its coloured body, its head and eyes, its mouth, its tongue (a rope from
	/// the mouth to the tip that flies), the field's trigger and its sounds.
	/// </summary>
	static Camaleonte CamaleonteCamaleonti(GameObject radice, ControllerCamaleonti controller)
	{
		GameObject oggetto = Oggetto(radice, "Camaleonte", new Vector3(0, -4.3f));
		Camaleonte camaleonte = oggetto.AddComponent<Camaleonte>();
		camaleonte.controller = controller;
		camaleonte.libellula = controller.libellulaCamaleonte;
		camaleonte.velocitaColpo = 14;
		camaleonte.curvaColpo = AnimationCurve.Linear(0, 0, 1, 1);
		camaleonte.velocitaRitrarre = 10;
		camaleonte.curvaRitrarre = AnimationCurve.Linear(0, 0, 1, 1);
		camaleonte.suonoSchiocco = Suono("schiocco");
		camaleonte.suonoSlurp = Suono("slurp");
		camaleonte.posizioneFuori = Oggetto(radice, "CamaleonteFuori", new Vector3(0, -6.5f)).transform;

		camaleonte.mesh = Oggetto(oggetto, "Mesh", oggetto.transform.position);
		camaleonte.mesh.AddComponent<SpriteRenderer>();
		camaleonte.scriptColoraParti = camaleonte.mesh.AddComponent<PartiDaColorare>();
		camaleonte.testa = Oggetto(oggetto, "Testa", new Vector3(0, -4)).transform;
		camaleonte.testa.gameObject.AddComponent<SpriteRenderer>();
		camaleonte.iride = Oggetto(camaleonte.testa.gameObject, "Iride", new Vector3(-0.25f, -3.9f)).transform;
		camaleonte.pupilla = Oggetto(camaleonte.iride.gameObject, "Pupilla", camaleonte.iride.position).transform;
		camaleonte.irideDestra = Oggetto(camaleonte.testa.gameObject, "IrideDestra", new Vector3(0.25f, -3.9f)).transform;
		camaleonte.pupillaDestra = Oggetto(camaleonte.irideDestra.gameObject, "PupillaDestra", camaleonte.irideDestra.position).transform;
		camaleonte.posizioneInizialeLingua = Oggetto(oggetto, "Bocca", new Vector3(0, -3.8f)).transform;

		GameObject lingua = Oggetto(radice, "Lingua", camaleonte.posizioneInizialeLingua.position);
		camaleonte.lingua = lingua.AddComponent<Corda>();
		camaleonte.lingua.lineRenderer = lingua.AddComponent<LineRenderer>();
		camaleonte.lingua.direzioneCordaTransform = Oggetto(lingua, "Direzione", lingua.transform.position).transform;
		camaleonte.posizioneFinaleLingua = Oggetto(lingua, "Punta", lingua.transform.position).transform;
		camaleonte.posizioneFinaleLingua.gameObject.AddComponent<SpriteRenderer>();
		camaleonte.lingua.puntoIniziale = camaleonte.posizioneInizialeLingua;
		camaleonte.lingua.puntoFinale = camaleonte.posizioneFinaleLingua;

		GameObject campo = Oggetto(radice, "Campo", new Vector3(0, -2.5f));
		BoxCollider2D collider = campo.AddComponent<BoxCollider2D>();
		collider.size = new Vector2(6, 5);
		collider.isTrigger = true;
		camaleonte.triggerTouchable = campo.AddComponent<Touchable>();
		return camaleonte;
	}

	/// <summary>
	/// A static joystick on the overlay canvas over its player's half of the screen (centred there,
	/// in pixels), reaching 150 pixels, whose drag flies the dragonfly and whose release stops it.
	/// </summary>
	static JoystickMobile JoystickCamaleonti(GameObject canvas, LibellulaCamaleonte libellula, Giocatore giocatore)
	{
		JoystickMobile joystick = JoystickSchermo(canvas, canvas.GetComponent<Canvas>(), "Joystick" + giocatore, new Vector2(Screen.width / 2f, Screen.height * (giocatore == Giocatore.ROSSO ? 1 : 3) / 4f), Screen.height / 2f, 150);
		joystick.eventoOnKeep.AddListener(libellula.OnMuovi);
		joystick.eventoOnRelease.AddListener(() => libellula.OnMuovi(Vector2.zero));
		return joystick;
	}
}

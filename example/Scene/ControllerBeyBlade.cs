using UnityEngine;

public static partial class ScenaGioco
{
	static readonly bool beyBlade = Registra(nameof(ControllerBeyBlade), -1, CreaBeyBlade);

	/// <summary>
	/// Spinning tops seen from above: the round arena on the plane z = 0 (its floor, and the
	/// controller's trigger of radius 2.2 at its centre), red's top at (0, -1.2) and blue's at
	/// (0, 1.2), and each player's joystick across the bottom (red) or the top (blue) of the screen,
	/// on an overlay canvas whose units are the screen's pixels. Below the arena is +z.
	/// </summary>
	public static void CreaBeyBlade()
	{
		GameObject radice = Radice(nameof(ControllerBeyBlade));
		Camera telecamera = Telecamera(radice, 5);
		Oggetto(radice, "Pavimento", new Vector3(0, 0, 0.5f)).AddComponent<SpriteRenderer>();
		GameObject arena = Oggetto(radice, "Arena", Vector3.zero);
		SphereCollider trigger = arena.AddComponent<SphereCollider>();
		trigger.radius = 2.2f;
		trigger.isTrigger = true;
		ControllerBeyBlade controller = arena.AddComponent<ControllerBeyBlade>();
		controller.punteggioPerVincere = 3;
		controller.differenzaDiPunteggioPerEstremiDifficolta = 2;
		controller.intervalloDifficoltaEasy = new Vector2(0.3f, 0.5f);
		controller.intervalloDifficoltaMedium = new Vector2(0.5f, 0.75f);
		controller.intervalloDifficoltaHard = new Vector2(0.75f, 1);
		controller.suoniClang = new[] { Suono("clang") };

		GameObject canvas = new GameObject("Canvas", typeof(RectTransform));
		canvas.transform.SetParent(radice.transform, false);
		((RectTransform)canvas.transform).sizeDelta = new Vector2(Screen.width, Screen.height);
		canvas.transform.position = new Vector3(Screen.width / 2f, Screen.height / 2f);
		Canvas canvasUI = canvas.AddComponent<Canvas>();

		controller.giocatoreSUD = Trottola(radice, controller, Giocatore.ROSSO, new Vector3(0, -1.2f));
		controller.giocatoreNORD = Trottola(radice, controller, Giocatore.BLU, new Vector3(0, 1.2f));
		controller.giocatoreSUD.joystick = JoystickSchermo(canvasUI, telecamera, Giocatore.ROSSO, -3.9f, 2 * (5 - 3.9f), 0.8f);
		controller.giocatoreNORD.joystick = JoystickSchermo(canvasUI, telecamera, Giocatore.BLU, 3.9f, 2 * (5 - 3.9f), 0.8f);
		radice.SetActive(true);
	}

	/// <summary>A top of radius 0.35: its bouncy sphere on a body without gravity, its spinning sprite, shadow and trail.</summary>
	static Beyblade Trottola(GameObject radice, ControllerBeyBlade controller, Giocatore giocatore, Vector3 posizione)
	{
		GameObject oggetto = Oggetto(radice, "Beyblade" + giocatore, posizione);
		SphereCollider collisore = oggetto.AddComponent<SphereCollider>();
		collisore.radius = 0.35f;
		collisore.sharedMaterial = new PhysicMaterial { bounciness = 1 };
		Rigidbody corpo = oggetto.AddComponent<Rigidbody>();
		corpo.useGravity = false;
		corpo.drag = 1;
		Beyblade beyblade = oggetto.AddComponent<Beyblade>();
		beyblade.giocatore = giocatore;
		beyblade.controller = controller;
		beyblade.collisore = collisore;
		beyblade.velocita = 12;
		beyblade.velocitaMassima = 4;
		beyblade.potenzaCollisione = 2;
		beyblade.potenzaAttrazioneCentro = 1.5f;
		beyblade.curvaCaduta = AnimationCurve.Linear(0, 0, 1, 5);
		beyblade.velocitaRotazione = 720;
		beyblade.trailRenderer = oggetto.AddComponent<TrailRenderer>();
		beyblade.spriteRotazione = Oggetto(oggetto, "Sprite", posizione).transform;
		beyblade.spriteRotazione.gameObject.AddComponent<SpriteRenderer>();
		beyblade.ombraSpriteRotazione = Oggetto(oggetto, "Ombra", posizione + new Vector3(0.05f, -0.05f, 0.1f)).transform;
		beyblade.ombraSpriteRotazione.gameObject.AddComponent<SpriteRenderer>();
		return beyblade;
	}
}

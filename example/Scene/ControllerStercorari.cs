using UnityEngine;

public static partial class ScenaGioco
{
	static readonly bool stercorari = Registra(nameof(ControllerStercorari), -1, CreaStercorari);

	/// <summary>
	/// Dung beetles, seen from above: the field between red's finish line at y -4 and blue's at 4,
	/// walled at its sides (x ±3.1) and far behind each line (y ±6.5); the dung ball in the middle,
	/// its radius growing from 0.35 to 0.7 and its mass from 1 to 3 over 12 units rolled; red's beetle at
	/// (0, -2) facing up, blue's at (0, 2) facing down; the CPU's waypoints down the middle to red's
	/// line, at (0, -1.5) and (0, -3). Each player's joystick covers their half of the screen (red's
	/// the lower) with its centre in the middle of it, at (0, -2.5) and (0, 2.5). Three points win.
	/// </summary>
	public static void CreaStercorari()
	{
		GameObject radice = Radice(nameof(ControllerStercorari));
		Telecamera(radice, 5);
		Oggetto(radice, "Sfondo", new Vector3(0, 0, 1)).AddComponent<SpriteRenderer>();

		ControllerStercorari controller = Oggetto(radice, "Controller", Vector3.zero).AddComponent<ControllerStercorari>();
		controller.punteggioPerVincere = 3;
		controller.differenzaDiPunteggioPerEstremiDifficolta = 2;
		controller.intervalloDifficoltaEasy = new Vector2(0.4f, 0.6f);
		controller.intervalloDifficoltaMedium = new Vector2(0.6f, 0.8f);
		controller.intervalloDifficoltaHard = new Vector2(0.8f, 1);
		controller.suonoFischio = Suono("fischio");
		controller.lineaTraguardoRossa = Oggetto(radice, "LineaTraguardoRossa", new Vector3(0, -4)).transform;
		controller.lineaTraguardoBlu = Oggetto(radice, "LineaTraguardoBlu", new Vector3(0, 4)).transform;
		controller.lineaTraguardoRossa.gameObject.AddComponent<SpriteRenderer>();
		controller.lineaTraguardoBlu.gameObject.AddComponent<SpriteRenderer>();

		Bordo(radice, "Muro", new Vector2(-3.1f, 0), new Vector2(0.6f, 14));
		Bordo(radice, "Muro", new Vector2(3.1f, 0), new Vector2(0.6f, 14));
		Bordo(radice, "Muro", new Vector2(0, -6.5f), new Vector2(7, 0.6f));
		Bordo(radice, "Muro", new Vector2(0, 6.5f), new Vector2(7, 0.6f));

		controller.letame = PallinaStercorari(radice, controller);
		WaypointStercorari(radice, new Vector3(0, -1.5f));
		WaypointStercorari(radice, new Vector3(0, -3));

		GameObject canvas = BootScene.Figlio(radice, "Canvas");
		canvas.AddComponent<Canvas>();
		controller.stercorarioRosso = StercorarioStercorari(radice, canvas, controller, Giocatore.ROSSO);
		controller.stercorarioBlu = StercorarioStercorari(radice, canvas, controller, Giocatore.BLU);
		radice.SetActive(true);
	}

	/// <summary>
	/// The dung ball: a round body that floats and rolls to a stop (drag 1.5), its outline, its
	/// inner part with its texture, and its shadow.
	/// </summary>
	static PallinaLetame PallinaStercorari(GameObject radice, ControllerStercorari controller)
	{
		GameObject oggetto = Oggetto(radice, "Letame", Vector3.zero);
		Rigidbody2D corpo = oggetto.AddComponent<Rigidbody2D>();
		corpo.gravityScale = 0;
		corpo.drag = 1.5f;
		PallinaLetame pallina = oggetto.AddComponent<PallinaLetame>();
		pallina.intervalloInner = new Vector2(0.6f, 1.2f);
		pallina.intervalloOutline = new Vector2(0.7f, 1.4f);
		pallina.intervalloCollider = new Vector2(0.35f, 0.7f);
		pallina.intervalloMassa = new Vector2(1, 3);
		pallina.distanzaMassimaIngrandimento = 12;
		pallina.colliderCerchio = oggetto.AddComponent<CircleCollider2D>();
		pallina.colliderCerchio.radius = 0.35f;
		pallina.myRigidbody = corpo;
		pallina.controller = controller;
		pallina.ombra = Oggetto(oggetto, "Ombra", new Vector3(0.05f, -0.05f)).transform;
		pallina.bordo = Oggetto(oggetto, "Bordo", Vector3.zero).transform;
		pallina.inner = Oggetto(oggetto, "Inner", Vector3.zero).transform;
		pallina.texture = Oggetto(pallina.inner.gameObject, "Texture", Vector3.zero).transform;
		foreach (Transform parte in new[] { pallina.ombra, pallina.bordo, pallina.inner, pallina.texture })
			parte.gameObject.AddComponent<SpriteRenderer>();
		return pallina;
	}

	static void WaypointStercorari(GameObject radice, Vector3 posizione)
	{
		WaypontStercorari waypoint = Oggetto(radice, "Waypoint", posizione).AddComponent<WaypontStercorari>();
		waypoint.posizione = waypoint.transform;
	}

	/// <summary>
	/// A beetle 2 from the middle on its player's side, facing the ball: a round body of radius 0.3 that
	/// floats, a round trigger of radius 0.4 that feels the ball, its body and head to turn, its steps'
	/// sound, and its player's joystick.
	/// </summary>
	static Stercorario StercorarioStercorari(GameObject radice, GameObject canvas, ControllerStercorari controller, Giocatore giocatore)
	{
		float lato = giocatore == Giocatore.ROSSO ? -1 : 1;
		Vector3 posizione = new Vector3(0, 2 * lato);
		GameObject oggetto = Oggetto(radice, "Stercorario" + giocatore, posizione);
		oggetto.AddComponent<CircleCollider2D>().radius = 0.3f;
		Rigidbody2D corpo = oggetto.AddComponent<Rigidbody2D>();
		corpo.gravityScale = 0;
		CircleCollider2D sensore = Oggetto(oggetto, "Sensore", posizione).AddComponent<CircleCollider2D>();
		sensore.radius = 0.4f;
		sensore.isTrigger = true;

		Stercorario stercorario = oggetto.AddComponent<Stercorario>();
		stercorario.giocatore = giocatore;
		stercorario.velocitaMovimento = 3;
		stercorario.velocitaLerpRotazione = 10;
		stercorario.scartoDistanzaLetame = 0.45f;
		stercorario.velocitaRidotta = 2;
		stercorario.sogliaFermo = 0.1f;
		stercorario.velocitaMassimaPassi = 3;
		stercorario.volumePassiMassimo = 0.6f;
		stercorario.angoloRotazioneTestaMassimo = 30;
		stercorario.velocitaRotazioneTesta = 8;
		stercorario.intervalloDurataFollia = new Vector2(0.5f, 1);
		stercorario.intervalloFrequenzaFollia = new Vector2(6, 10);
		stercorario.controller = controller;
		stercorario.myRigid = corpo;
		stercorario.animator = oggetto.AddComponent<Animator>();
		stercorario.container = Oggetto(oggetto, "Container", posizione).transform;
		stercorario.container.rotation = Quaternion.Euler(0, 0, giocatore == Giocatore.ROSSO ? 0 : 180);
		stercorario.mesh = Oggetto(stercorario.container.gameObject, "Mesh", posizione).transform;
		stercorario.mesh.gameObject.AddComponent<SpriteRenderer>();
		stercorario.testa = Oggetto(stercorario.container.gameObject, "Testa", posizione - Vector3.up * 0.25f * lato).transform;
		stercorario.testa.gameObject.AddComponent<SpriteRenderer>();
		stercorario.suonoPassi = oggetto.AddComponent<AudioSource>();
		stercorario.suonoPassi.clip = Suono("passi");
		stercorario.suonoPassi.loop = true;
		stercorario.joystick = JoystickStercorari(canvas, giocatore, new Vector2(Screen.width / 2f, Screen.height * (2 + lato) / 4));
		return stercorario;
	}

	/// <summary>
	/// A static joystick on the overlay canvas over its player's half of the screen (centred there,
	/// in pixels), reaching 150 pixels.
	/// </summary>
	static JoystickMobile JoystickStercorari(GameObject canvas, Giocatore giocatore, Vector2 centro)
		=> JoystickSchermo(canvas, canvas.GetComponent<Canvas>(), "Joystick" + giocatore, centro, Screen.height / 2f, 150);
}

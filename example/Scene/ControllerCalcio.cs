using UnityEngine;

public static partial class ScenaGioco
{
	static readonly bool calcio = Registra(nameof(ControllerCalcio), -1, CreaCalcio);

	/// <summary>
	/// Soccer, seen from above: the pitch 5.6 wide and 9 long inside its walls, with a goal 2.6 wide
	/// in the middle of each short side (red's at the bottom, blue's at the top) and a post at each
	/// side of it; each team a keeper in its area, two defenders and two attackers, the ball on the
	/// centre spot, and each team's joystick across the bottom (red) or the top (blue) of the
	/// screen, on the UI's canvas, whose stick drives the whole team. A match of 60 seconds.
	/// </summary>
	public static void CreaCalcio()
	{
		GameObject radice = Radice(nameof(ControllerCalcio));
		Camera telecamera = Telecamera(radice, 6.5f);
		Oggetto(radice, "Campo", new Vector3(0, 0, 1)).AddComponent<SpriteRenderer>();

		ControllerCalcio controller = Oggetto(radice, "Controller", Vector3.zero).AddComponent<ControllerCalcio>();
		controller.tempoMatch = 60;
		controller.differenzaDiPunteggioPerEstremiDifficolta = 3;
		controller.intervalloDifficoltaEasy = new Vector2(0.4f, 0.6f);
		controller.intervalloDifficoltaMedium = new Vector2(0.6f, 0.8f);
		controller.intervalloDifficoltaHard = new Vector2(0.8f, 1);
		controller.suonoFischio = Suono("fischio");
		controller.suonoOvazione = Suono("ovazione");
		controller.suonoTriploFischio = Suono("triploFischio");
		controller.scrittaSecondi = Oggetto(radice, "ScrittaSecondi", new Vector3(-3, 0)).AddComponent<TMPro.TextMeshPro>();

		// The walls, open in the middle of each short side, with a post at each side of the gap and
		// the net behind it.
		Bordo(radice, "BordoSinistro", new Vector2(-3.3f, 0), new Vector2(1, 12));
		Bordo(radice, "BordoDestro", new Vector2(3.3f, 0), new Vector2(1, 12));
		foreach (float y in new[] { -5f, 5f })
		{
			Bordo(radice, "Fondo", new Vector2(-2.55f, y), new Vector2(2.5f, 1));
			Bordo(radice, "Fondo", new Vector2(2.55f, y), new Vector2(2.5f, 1));
			Bordo(radice, "Rete", new Vector2(0, y + Mathf.Sign(y) * 0.7f), new Vector2(3.4f, 0.4f));
			foreach (float x in new[] { -1.3f, 1.3f })
			{
				GameObject palo = Oggetto(radice, "Palo", new Vector3(x, y - Mathf.Sign(y) * 0.5f));
				palo.tag = "Palo";
				palo.AddComponent<CircleCollider2D>().radius = 0.1f;
			}
		}

		GameObject palla = Oggetto(radice, "Palla", Vector3.zero);
		palla.AddComponent<CircleCollider2D>().radius = 0.2f;
		Rigidbody2D corpo = palla.AddComponent<Rigidbody2D>();
		corpo.gravityScale = 0;
		corpo.drag = 0.5f;
		corpo.mass = 0.5f;
		PalloneCalcio pallone = palla.AddComponent<PalloneCalcio>();
		pallone.controller = controller;
		pallone.potenzaRimbalzo = 0.7f;
		pallone.potenzaCalcio = 1;
		pallone.velocitaRotazione = 120;
		pallone.ombra = Oggetto(palla, "Ombra", new Vector3(0.05f, -0.05f, 0.5f)).transform;
		pallone.ombra.gameObject.AddComponent<SpriteRenderer>();
		pallone.mesh = Oggetto(palla, "Mesh", Vector3.zero).transform;
		pallone.mesh.gameObject.AddComponent<SpriteRenderer>();
		pallone.suonoImpatto = new[] { Suono("impatto") };
		pallone.suonoPalo = Suono("palo");
		controller.palla = palla.transform;

		// The UI's canvas over the whole screen, in its pixels, for the joysticks.
		GameObject oggettoCanvas = new GameObject("Canvas", typeof(RectTransform));
		oggettoCanvas.transform.SetParent(radice.transform, false);
		RectTransform rettangoloCanvas = (RectTransform)oggettoCanvas.transform;
		rettangoloCanvas.position = new Vector3(Screen.width / 2f, Screen.height / 2f);
		rettangoloCanvas.sizeDelta = new Vector2(Screen.width, Screen.height);
		Canvas canvas = oggettoCanvas.AddComponent<Canvas>();

		controller.squadre = new[]
		{
			SquadraInCampoCalcio(radice, controller, canvas, telecamera, Giocatore.ROSSO, -1),
			SquadraInCampoCalcio(radice, controller, canvas, telecamera, Giocatore.BLU, 1)
		};
		radice.SetActive(true);
	}

	/// <summary>
	/// A team on its half (lato -1 the lower one): its goal (a trigger tagged Porta), its keeper's
	/// area, its five players, and its joystick at that end of the screen.
	/// </summary>
	static SquadraCalcio SquadraInCampoCalcio(GameObject radice, ControllerCalcio controller, Canvas canvas, Camera telecamera, Giocatore giocatore, float lato)
	{
		SquadraCalcio squadra = Oggetto(radice, "Squadra" + giocatore, Vector3.zero).AddComponent<SquadraCalcio>();
		squadra.controller = controller;
		squadra.giocatore = giocatore;

		GameObject porta = Oggetto(squadra.gameObject, "Porta", new Vector3(0, 5 * lato));
		porta.tag = "Porta";
		BoxCollider2D rete = porta.AddComponent<BoxCollider2D>();
		rete.size = new Vector2(2.6f, 0.6f);
		rete.isTrigger = true;

		Box area = Oggetto(squadra.gameObject, "AreaPortiere", Vector3.zero).AddComponent<Box>();
		area.tipoBox = Box.TipoBox.Vertici;
		area.verticeAngoloUno = new Vector3(-1.4f, Mathf.Min(3.3f * lato, 4.3f * lato));
		area.verticeAngoloDue = new Vector3(1.4f, Mathf.Max(3.3f * lato, 4.3f * lato));

		squadra.giocatoriSquadra = new[]
		{
			CalciatoreCalcio(squadra, GiocatoreCalcio.Ruolo.Portiere, new Vector3(0, 3.9f * lato)),
			CalciatoreCalcio(squadra, GiocatoreCalcio.Ruolo.Difensore, new Vector3(-1.5f, 2.8f * lato)),
			CalciatoreCalcio(squadra, GiocatoreCalcio.Ruolo.Difensore, new Vector3(1.5f, 2.8f * lato)),
			CalciatoreCalcio(squadra, GiocatoreCalcio.Ruolo.Attaccante, new Vector3(-0.9f, 1.2f * lato)),
			CalciatoreCalcio(squadra, GiocatoreCalcio.Ruolo.Attaccante, new Vector3(0.9f, 1.2f * lato))
		};
		JoystickCalcio(canvas, telecamera, squadra, 5.9f * lato);
		return squadra;
	}

	/// <summary>
	/// A player: a round body with drag and no gravity, a wider trigger around it (its reach for
	/// the ball), its shadow, and its mesh (shirt and shoes) facing the other goal.
	/// </summary>
	static GiocatoreCalcio CalciatoreCalcio(SquadraCalcio squadra, GiocatoreCalcio.Ruolo ruolo, Vector3 posizione)
	{
		GameObject oggetto = Oggetto(squadra.gameObject, ruolo.ToString(), posizione);
		oggetto.AddComponent<CircleCollider2D>().radius = 0.3f;
		Rigidbody2D corpo = oggetto.AddComponent<Rigidbody2D>();
		corpo.gravityScale = 0;
		corpo.drag = 5;
		CircleCollider2D portata = Oggetto(oggetto, "Portata", posizione).AddComponent<CircleCollider2D>();
		portata.radius = 0.45f;
		portata.isTrigger = true;

		GiocatoreCalcio calciatore = oggetto.AddComponent<GiocatoreCalcio>();
		calciatore.ruolo = ruolo;
		calciatore.giocatore = squadra.giocatore;
		calciatore.squadra = squadra;
		calciatore.velocitaCorsa = 30;
		calciatore.velocitaMassima = 3;
		calciatore.lerpRotazione = 10;
		calciatore.potenzaSpallata = 3;
		calciatore.animazione = oggetto.AddComponent<Animation>();
		calciatore.animazioneIdle = new AnimationClip { name = "Idle" };
		calciatore.animazioneCorsa = new AnimationClip { name = "Corsa" };
		calciatore.velocitaAnimazioneCorsa = 0.5f;
		calciatore.coloreRosso = Color.red;
		calciatore.coloreBlu = Color.blue;
		calciatore.ombra = Oggetto(oggetto, "Ombra", posizione + new Vector3(0.05f, -0.05f, 0.5f)).transform;
		calciatore.ombra.gameObject.AddComponent<SpriteRenderer>();
		calciatore.mesh = Oggetto(oggetto, "Mesh", posizione).transform;
		calciatore.mesh.rotation = Quaternion.Euler(0, 0, squadra.giocatore == Giocatore.ROSSO ? 0 : 180);
		calciatore.maglietta = Oggetto(calciatore.mesh.gameObject, "Maglietta", posizione).AddComponent<SpriteRenderer>();
		calciatore.scarpaDX = Oggetto(calciatore.mesh.gameObject, "ScarpaDX", posizione).AddComponent<SpriteRenderer>();
		calciatore.scarpaSX = Oggetto(calciatore.mesh.gameObject, "ScarpaSX", posizione).AddComponent<SpriteRenderer>();
		return calciatore;
	}

	/// <summary>
	/// A team's static joystick on the canvas: a band 1.2 tall across the screen at that height of
	/// the world, whose finger's offset from its middle (up to 80 pixels) is the stick's direction,
	/// handed to the team as it keeps and on its release.
	/// </summary>
	static void JoystickCalcio(Canvas canvas, Camera telecamera, SquadraCalcio squadra, float y)
	{
		Vector3 centro = telecamera.WorldToScreenPoint(new Vector3(0, y));
		centro.z = 0;
		float altezza = telecamera.WorldToScreenPoint(new Vector3(0, 0.6f)).y - telecamera.WorldToScreenPoint(new Vector3(0, -0.6f)).y;
		JoystickMobile joystick = JoystickSchermo(canvas.gameObject, canvas, "Joystick" + squadra.giocatore, centro, altezza, 80);
		joystick.velocitaRitorno = 10;
		joystick.eventoOnKeep.AddListener(squadra.JoystickOnKeep);
		joystick.eventoOnRelease.AddListener(squadra.JoystickOnRelease);
	}
}

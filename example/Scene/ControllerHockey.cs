/*
 * Builds the air hockey scene through ScenaGioco's shared helpers. It sets up the controller with
 * its difficulty settings and field markers, then the rim colliders and goal triggers, the puck
 * and the two paddles, and then turns the root on. The static field makes CreaHockey register
 * under the hockey scene id when ScenaGioco's static fields are initialized.
 */
using UnityEngine;

public static partial class ScenaGioco
{
	static readonly bool hockey = Registra(nameof(ControllerHockey), GameInformation.Hockey_SceneID, CreaHockey);

	/// <summary>
	/// Air hockey: a table 5 wide and 9 long inside its rim, with a goal in the middle of each short
	/// side (red's at the bottom, blue's at the top), the two paddles and the puck.
	/// </summary>
	public static void CreaHockey()
	{
		GameObject radice = Radice(nameof(ControllerHockey));
		Telecamera(radice, 5);
		ControllerHockey controller = Oggetto(radice, "Controller", Vector3.zero).AddComponent<ControllerHockey>();
		controller.punteggioPerVincere = 5;
		controller.differenzaDiPunteggioPerEstremiDifficolta = 3;
		// The three difficulty ranges meet end to end: 0.3 to 0.5, 0.5 to 0.75, then 0.75 to 1.
		controller.intervalloDifficoltaEasy = new Vector2(0.3f, 0.5f);
		controller.intervalloDifficoltaMedium = new Vector2(0.5f, 0.75f);
		controller.intervalloDifficoltaHard = new Vector2(0.75f, 1);
		controller.collisioniMatchPerDifficoltaMinima = 8;
		controller.suonoFischio = Suono("fischio");
		controller.limitiCampo = new[] { Oggetto(radice, "AngoloBassoSinistra", new Vector3(-2.5f, -4.5f)).transform, Oggetto(radice, "AngoloAltoDestra", new Vector3(2.5f, 4.5f)).transform };
		controller.posizioneTurnoGiocatoreRosso = Oggetto(radice, "TurnoRosso", new Vector3(0, -1.5f)).transform;
		controller.posizioneTurnoGiocatoreBlu = Oggetto(radice, "TurnoBlu", new Vector3(0, 1.5f)).transform;
		controller.posizionePaddleRossoIniziale = Oggetto(radice, "PaddleRossoIniziale", new Vector3(0, -3.5f)).transform;
		controller.posizionePaddleBluIniziale = Oggetto(radice, "PaddleBluIniziale", new Vector3(0, 3.5f)).transform;

		// The rim, with a gap of 1.6 in each short side, and the goals behind the gaps.
		Bordo(radice, "BordoSinistro", new Vector2(-3, 0), new Vector2(1, 11));
		Bordo(radice, "BordoDestro", new Vector2(3, 0), new Vector2(1, 11));
		foreach (float y in new[] { -5f, 5f })
		{
			// Each end segment is 2.7 long and centred 2.15 from the middle, so it runs from 0.8
			// to 3.5 and leaves a gap from -0.8 to 0.8. The side rims at x ±3, 1 thick, put the
			// inner faces at ±2.5, matching limitiCampo.
			Bordo(radice, "Bordo", new Vector2(-2.15f, y), new Vector2(2.7f, 1));
			Bordo(radice, "Bordo", new Vector2(2.15f, y), new Vector2(2.7f, 1));
			// The goal trigger is centred 0.3 past the end rim's centre line, at y ±5.3, so it
			// spans 5.0 to 5.6; the puck's diameter of 0.6 fits through the 1.6 gap.
			BoxCollider2D porta = Bordo(radice, y < 0 ? "PortaRossa" : "PortaBlu", new Vector2(0, y + Mathf.Sign(y) * 0.3f), new Vector2(1.6f, 0.6f));
			porta.isTrigger = true;
		}

		GameObject puck = Oggetto(radice, "Puck", Vector3.zero);
		puck.AddComponent<CircleCollider2D>().radius = 0.3f;
		// Bounciness 1 with no gravity, so the puck loses speed off the rim only through the 0.1
		// drag.
		puck.GetComponent<CircleCollider2D>().sharedMaterial = new PhysicsMaterial2D { bounciness = 1 };
		Rigidbody2D corpo = puck.AddComponent<Rigidbody2D>();
		corpo.gravityScale = 0;
		corpo.drag = 0.1f;
		Puck scriptPuck = puck.AddComponent<Puck>();
		scriptPuck.controllerLivello = controller;
		scriptPuck.velocitaSuono = 1;
		scriptPuck.suono = new[] { Suono("colpo") };
		scriptPuck.trailRenderer = puck.AddComponent<TrailRenderer>();
		controller.puck = puck.transform;

		// Paddles start at the marker positions, (0, -3.5) for red and (0, 3.5) for blue.
		controller.paddleRosso = Paddle(radice, controller, Giocatore.ROSSO, controller.posizionePaddleRossoIniziale.position);
		controller.paddleBlu = Paddle(radice, controller, Giocatore.BLU, controller.posizionePaddleBluIniziale.position);
		radice.SetActive(true);
	}

	static HockeyPaddle Paddle(GameObject radice, ControllerHockey controller, Giocatore giocatore, Vector3 posizione)
	{
		GameObject paddle = Oggetto(radice, "Paddle" + giocatore, posizione);
		paddle.AddComponent<CircleCollider2D>().radius = 0.4f;
		// Kinematic, so collisions never push the paddle.
		paddle.AddComponent<Rigidbody2D>().isKinematic = true;
		paddle.AddComponent<Touchable>();
		HockeyPaddle script = paddle.AddComponent<HockeyPaddle>();
		script.giocatore = giocatore;
		script.controllerLivello = controller;
		script.raggioPaddle = 0.4f;
		script.velocitaLerp = 20;
		script.modificatoreLerpCPU = 0.5f;
		return script;
	}
}

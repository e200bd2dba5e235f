using UnityEngine;

public static partial class ScenaGioco
{
	static readonly bool crabbyVolley = Registra(nameof(ControllerCrabbyVolley), -1, CreaCrabbyVolley);

	/// <summary>
	/// Crab volley, seen from above: the beach 5 wide and 9.4 long with the net across its middle,
	/// red's court above it and blue's below (red's crab knocks the ball down, blue's up), each crab
	/// in its court with its two claws towards the net, and the ball, whose prefab waits in front of
	/// red's crab for the first serve. Each player's fingers drive a crab on their half of the screen
	/// (red's the lower), as on a joystick.
	/// </summary>
	public static void CreaCrabbyVolley()
	{
		GameObject radice = Radice(nameof(ControllerCrabbyVolley));
		Telecamera(radice, 5);
		Oggetto(radice, "Spiaggia", new Vector3(0, 0, 1)).AddComponent<SpriteRenderer>();
		Oggetto(radice, "Rete", Vector3.zero).AddComponent<SpriteRenderer>();

		ControllerCrabbyVolley controller = Oggetto(radice, "Controller", Vector3.zero).AddComponent<ControllerCrabbyVolley>();
		controller.punteggioPerVincere = 11;
		controller.differenzaDiPunteggioPerEstremiDifficolta = 3;
		controller.intervalloDifficoltaEasy = new Vector2(0.2f, 0.4f);
		controller.intervalloDifficoltaMedium = new Vector2(0.4f, 0.7f);
		controller.intervalloDifficoltaHard = new Vector2(0.7f, 1);
		controller.altezzaGranchio = 0.9f;
		controller.suonoRimbalzo = new[] { Suono("rimbalzo") };
		controller.suonoFallo = Suono("fallo");
		controller.campoNord = CampoVolley(radice, "CampoNord", new Vector3(-2.5f, 0.3f), new Vector3(2.5f, 4.7f));
		controller.campoSud = CampoVolley(radice, "CampoSud", new Vector3(-2.5f, -4.7f), new Vector3(2.5f, -0.3f));
		controller.posizionePallaNord = Oggetto(radice, "PosizionePallaNord", new Vector3(0, 3)).transform;
		controller.posizionePallaSud = Oggetto(radice, "PosizionePallaSud", new Vector3(0, -3)).transform;

		controller.granchioRosso = GranchioVolley(radice, Giocatore.ROSSO, controller.posizionePallaNord.position, controller.campoNord);
		controller.granchioBlu = GranchioVolley(radice, Giocatore.BLU, controller.posizionePallaSud.position, controller.campoSud);
		AreaToccoVolley(radice, "ToccoRosso", -2.5f, controller.granchioRosso);
		AreaToccoVolley(radice, "ToccoBlu", 2.5f, controller.granchioBlu);

		// The ball's prefab, outside the scene as a prefab is: under an object that stays off, so that
		// its copy starts on.
		GameObject prefab = Oggetto(radice, "Prefab", Vector3.zero);
		prefab.SetActive(false);
		GameObject palla = Oggetto(prefab, "Palla", controller.posizionePallaNord.position + Vector3.down * controller.altezzaGranchio);
		palla.AddComponent<CircleCollider2D>().radius = 0.3f;
		Rigidbody2D corpo = palla.AddComponent<Rigidbody2D>();
		corpo.gravityScale = 0;
		corpo.drag = 2;
		corpo.mass = 3;
		PallaVolley scriptPalla = palla.AddComponent<PallaVolley>();
		scriptPalla.ombraPalla = Oggetto(palla, "Ombra", palla.transform.position).transform;
		scriptPalla.ombraPalla.gameObject.AddComponent<SpriteRenderer>();
		scriptPalla.offsetOmbraDaApplicare = new Vector3(0, -0.2f, 0.5f);
		scriptPalla.altezzaMassimaPalla = 5;
		scriptPalla.meshPalla = Oggetto(palla, "Mesh", palla.transform.position).transform;
		scriptPalla.meshPalla.gameObject.AddComponent<SpriteRenderer>();
		scriptPalla.velocitaRotazione = 20;
		scriptPalla.vergine = true;
		controller.palla = palla;
		radice.SetActive(true);
	}

	/// <summary>A court's box, between its two corners.</summary>
	static Box CampoVolley(GameObject radice, string nome, Vector3 angoloUno, Vector3 angoloDue)
	{
		Box campo = Oggetto(radice, nome, Vector3.zero).AddComponent<Box>();
		campo.tipoBox = Box.TipoBox.Vertici;
		campo.verticeAngoloUno = angoloUno;
		campo.verticeAngoloDue = angoloDue;
		return campo;
	}

	/// <summary>
	/// A crab that runs within its court, with its two claws (their colliders, tagged Chela, right
	/// under the crab; their sprites on the pivots that turn them) towards the net.
	/// </summary>
	static Granchio GranchioVolley(GameObject radice, Giocatore giocatore, Vector3 posizione, Box campo)
	{
		GameObject oggetto = Oggetto(radice, "Granchio" + giocatore, posizione);
		Granchio granchio = oggetto.AddComponent<Granchio>();
		granchio.giocatore = giocatore;
		granchio.corpo = oggetto.AddComponent<SpriteRenderer>();
		granchio.animazione = oggetto.AddComponent<Animation>();
		granchio.animazioneCorsa = new AnimationClip { name = "Corsa" };
		granchio.animazioneIdle = new AnimationClip { name = "Idle" };
		granchio.velocita = 0.0125f;
		granchio.velocitaLerp = 10;
		granchio.sogliaMovimento = 0.5f;
		granchio.coloreRosso = Color.red;
		granchio.coloreBlu = Color.blue;
		granchio.boxMovimento = campo;

		float versoRete = giocatore == Giocatore.ROSSO ? -1 : 1;
		granchio.braccioDx = ChelaVolley(oggetto, "BraccioDx", posizione + new Vector3(0.35f, 0.45f * versoRete), out granchio.rotazioneCheleDestra, out granchio.chelaDx);
		granchio.braccioSx = ChelaVolley(oggetto, "BraccioSx", posizione + new Vector3(-0.35f, 0.45f * versoRete), out granchio.rotazioneCheleSinistra, out granchio.chelaSx);
		return granchio;
	}

	static Transform ChelaVolley(GameObject granchio, string nome, Vector3 posizione, out Transform rotazione, out SpriteRenderer chela)
	{
		GameObject braccio = Oggetto(granchio, nome, posizione);
		braccio.tag = "Chela";
		CircleCollider2D collider = braccio.AddComponent<CircleCollider2D>();
		collider.radius = 0.25f;
		collider.isTrigger = true;
		rotazione = Oggetto(braccio, "Rotazione", posizione).transform;
		chela = Oggetto(rotazione.gameObject, "Chela", posizione).AddComponent<SpriteRenderer>();
		return braccio.transform;
	}

	/// <summary>A player's half of the screen, whose fingers the Touchable hands to the crab.</summary>
	static Touchable AreaToccoVolley(GameObject radice, string nome, float y, Granchio granchio)
	{
		GameObject area = Oggetto(radice, nome, new Vector3(0, y));
		BoxCollider2D collider = area.AddComponent<BoxCollider2D>();
		collider.size = new Vector2(6, 5);
		collider.isTrigger = true;
		Touchable touchable = area.AddComponent<Touchable>();
		touchable.eventi.onKeep.AddListener(granchio.OnKeep);
		touchable.eventi.onRelease.AddListener(granchio.OnRelease);
		return touchable;
	}
}

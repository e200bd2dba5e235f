using UnityEngine;

public static partial class ScenaGioco
{
	static readonly bool rigori = Registra(nameof(ControllerRigori), -1, CreaRigori);

	/// <summary>
	/// Penalties, under a camera 12 high: the ball on its spot at (0, -4), the goal at the top with
	/// its posts at x -2 and 2 on the goal line y 4, the keeper in front of it at y 3.4 (its places
	/// 1.3 to either side), the five ends of the kick a little behind the line (the corners at x 1.3,
	/// the wide ones at x 2.8). The lower half of the field is the kicker's swipe area, the upper
	/// half the keeper's.
	/// </summary>
	public static void CreaRigori()
	{
		GameObject radice = Radice(nameof(ControllerRigori));
		Camera telecamera = Telecamera(radice, 6);
		Oggetto(radice, "Campo", new Vector3(0, 0, 1)).AddComponent<SpriteRenderer>();
		GameObject oggettoController = Oggetto(radice, "Controller", Vector3.zero);
		ControllerRigori controller = oggettoController.AddComponent<ControllerRigori>();
		controller.punteggioPerVincere = 5;
		controller.differenzaDiPunteggioPerEstremiDifficolta = 3;
		controller.intervalloDifficoltaEasy = new Vector2(0.2f, 0.4f);
		controller.intervalloDifficoltaMedium = new Vector2(0.4f, 0.6f);
		controller.intervalloDifficoltaHard = new Vector2(0.6f, 0.8f);
		controller.telecamera = telecamera;
		controller.suonoOvazione = Suono("ovazione");
		controller.suonoFischio = Suono("fischio");
		controller.suonoPalla = new[] { Suono("palla") };
		controller.suonoTuffo = Suono("tuffo");
		controller.MyAudioSource = oggettoController.AddComponent<AudioSource>();

		Oggetto(radice, "Porta", new Vector3(0, 4.3f, 0.5f)).AddComponent<SpriteRenderer>();
		controller.limitePortaSinistra = Oggetto(radice, "PaloSinistro", new Vector3(-2, 4)).transform;
		controller.limitePortaDestra = Oggetto(radice, "PaloDestro", new Vector3(2, 4)).transform;
		controller.traiettoriaTiroSinistraFuori = Oggetto(radice, "TiroSinistraFuori", new Vector3(-2.8f, 4.2f)).transform;
		controller.traiettoriaTiroSinistra = Oggetto(radice, "TiroSinistra", new Vector3(-1.3f, 4.2f)).transform;
		controller.traiettoriaTiroCentro = Oggetto(radice, "TiroCentro", new Vector3(0, 4.2f)).transform;
		controller.traiettoriaTiroDestra = Oggetto(radice, "TiroDestra", new Vector3(1.3f, 4.2f)).transform;
		controller.traiettoriaTiroDestraFuori = Oggetto(radice, "TiroDestraFuori", new Vector3(2.8f, 4.2f)).transform;
		controller.velocitaTiro = 7;
		controller.curvaAnimazionePalla = AnimationCurve.Linear(0, 0, 1, 1);
		controller.curvaIngrandimentoPalla = new AnimationCurve(new Keyframe(0, 0), new Keyframe(0.5f, 1), new Keyframe(1, 0.6f));

		// The ball: a dynamic body, so that it meets the keeper's solid box; the tweens move it.
		controller.posizionePallaIniziale = Oggetto(radice, "DischettoRigore", new Vector3(0, -4)).transform;
		GameObject palla = Oggetto(radice, "Palla", controller.posizionePallaIniziale.position);
		palla.AddComponent<CircleCollider2D>().radius = 0.25f;
		palla.AddComponent<Rigidbody2D>().gravityScale = 0;
		palla.AddComponent<SpriteRenderer>();
		PallaCalcio scriptPalla = palla.AddComponent<PallaCalcio>();
		scriptPalla.controllerLivello = controller;
		scriptPalla.potenzaRimbalzo = 1.5f;
		scriptPalla.velocitaRimbalzo = 5;
		scriptPalla.offsetOmbra = 0.3f;
		scriptPalla.curvaAnimazioneRimbalzo = AnimationCurve.Linear(0, 0, 1, 1);
		scriptPalla.trailRenderer = palla.AddComponent<TrailRenderer>();
		scriptPalla.ombra = Oggetto(radice, "OmbraPalla", palla.transform.position).transform;
		scriptPalla.ombra.gameObject.AddComponent<SpriteRenderer>();
		controller.palla = palla;
		controller.scriptPalla = scriptPalla;

		// The keeper: a body 1 wide with its arms, each with its lowered and raised marks.
		controller.posizionePortiereCentro = Oggetto(radice, "PortiereCentro", new Vector3(0, 3.4f)).transform;
		controller.posizionePortiereSinistra = Oggetto(radice, "PortiereSinistra", new Vector3(-1.3f, 3.4f)).transform;
		controller.posizionePortiereDestra = Oggetto(radice, "PortiereDestra", new Vector3(1.3f, 3.4f)).transform;
		GameObject portiere = Oggetto(radice, "Portiere", controller.posizionePortiereCentro.position);
		portiere.AddComponent<BoxCollider2D>().size = new Vector2(1, 0.6f);
		controller.corpoPortiere = portiere.AddComponent<SpriteRenderer>();
		controller.portiere = portiere;
		controller.braccioSx = ParteRigori(portiere, "BraccioSx", -0.6f, 0);
		controller.braccioDx = ParteRigori(portiere, "BraccioDx", 0.6f, 0);
		controller.braccioSx.gameObject.AddComponent<SpriteRenderer>();
		controller.braccioDx.gameObject.AddComponent<SpriteRenderer>();
		controller.posizioneBraccioAbbassatoSX = ParteRigori(portiere, "BraccioAbbassatoSX", -0.6f, 0);
		controller.posizioneBraccioAbbassatoDX = ParteRigori(portiere, "BraccioAbbassatoDX", 0.6f, 0);
		controller.posizioneBraccioAlzatoSX = ParteRigori(portiere, "BraccioAlzatoSX", -0.5f, 0.4f);
		controller.posizioneBraccioAlzatoDX = ParteRigori(portiere, "BraccioAlzatoDX", 0.5f, 0.4f);
		controller.velocitaTuffo = 6;
		controller.curvaAnimazioneTuffo = AnimationCurve.Linear(0, 0, 1, 1);

		AreaSwipeRigori(radice, "AreaTiratore", -3).eventi.onSwipe.AddListener(controller.OnSwipeTiratore);
		AreaSwipeRigori(radice, "AreaPortiere", 3).eventi.onSwipe.AddListener(controller.OnSwipePortiere);
		radice.SetActive(true);
	}

	/// <summary>A point of the keeper at that local place.</summary>
	static Transform ParteRigori(GameObject portiere, string nome, float x, float y)
	{
		Transform parte = new GameObject(nome).transform;
		parte.SetParent(portiere.transform, false);
		parte.localPosition = new Vector3(x, y);
		return parte;
	}

	/// <summary>Half of the field, 8 wide and 6 high, as a trigger whose Touchable takes the swipes.</summary>
	static Touchable AreaSwipeRigori(GameObject radice, string nome, float y)
	{
		BoxCollider2D area = Oggetto(radice, nome, new Vector3(0, y)).AddComponent<BoxCollider2D>();
		area.size = new Vector2(8, 6);
		area.isTrigger = true;
		return area.gameObject.AddComponent<Touchable>();
	}
}

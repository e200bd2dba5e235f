using UnityEngine;

public static partial class ScenaGioco
{
	static readonly bool archery = Registra(nameof(ControllerArchery), -1, CreaArchery);

	/// <summary>
	/// Archery, under a camera 10 high: red's bow at (0, -4) facing up, blue's at (0, 4) facing
	/// down, each shooting 9 along its aim and holding 26 arrows, as many as the patterns give. Three
	/// patterns of targets (radius 0.45) come in the field between them: two at (-1, 0) and (1, 0)
	/// with 8 arrows; three at (-1.5, 1), (0, -0.5), (1.5, 1) with 8; four at (-1.8, 0.5),
	/// (-0.6, -0.5), (0.6, 0.5), (1.8, -0.5) with 10. The whole screen is the controller's to touch:
	/// a finger on a player's half, drawn back from where it pressed, draws that player's bow (2 a
	/// full draw) and aims it the other way; its lift shoots. The level's GameManager, special arrows
	/// (none), stage (the camera's container and the bow's animation) and effects are part of the
	/// scene.
	/// </summary>
	public static void CreaArchery()
	{
		GameObject radice = Radice(nameof(ControllerArchery));
		GameObject contenitoreTelecamera = Oggetto(radice, "ContenitoreTelecamera", Vector3.zero);
		Camera telecamera = Telecamera(radice, 5);
		telecamera.transform.SetParent(contenitoreTelecamera.transform, true);
		telecamera.gameObject.AddComponent<CameraGame>();
		Oggetto(radice, "Campo", new Vector3(0, 0, 1)).AddComponent<SpriteRenderer>();

		Oggetto(radice, "GameManager", Vector3.zero).AddComponent<GameManager>();
		Oggetto(radice, "Frecce", Vector3.zero).AddComponent<Frecce>();
		A palco = Oggetto(radice, "A", Vector3.zero).AddComponent<A>();
		palco.parentCameraContainer = contenitoreTelecamera.transform;
		Animation animazioneArco = Oggetto(radice, "AnimazioneArco", Vector3.zero).AddComponent<Animation>();
		animazioneArco.clip = new AnimationClip { name = "AnimazioneArcoLanciaFreccia" };
		palco.animazioni = new[] { animazioneArco };
		VFXArchery(radice);

		ControllerArchery controller = Oggetto(radice, "Controller", Vector3.zero).AddComponent<ControllerArchery>();
		controller.differenzaDiPunteggioPerEstremiDifficolta = 3;
		controller.intervalloDifficoltaEasy = new Vector2(0.2f, 0.4f);
		controller.intervalloDifficoltaMedium = new Vector2(0.4f, 0.7f);
		controller.intervalloDifficoltaHard = new Vector2(0.7f, 1);
		controller.suonoBersaglio = new[] { Suono("bersaglio") };
		controller.affondoTocco = Oggetto(radice, "AffondoTocco", Vector3.zero).transform;
		controller.maxDistanzaDaCentro = 1;
		BoxCollider2D schermo = controller.gameObject.AddComponent<BoxCollider2D>();
		schermo.size = new Vector2(6, 10);
		schermo.isTrigger = true;
		controller.gameObject.AddComponent<Touchable>();

		controller.containerSchemi = Oggetto(radice, "Schemi", Vector3.zero).transform;
		SchemaArcheryScena(controller, 8, new Vector2(-1, 0), new Vector2(1, 0));
		SchemaArcheryScena(controller, 8, new Vector2(-1.5f, 1), new Vector2(0, -0.5f), new Vector2(1.5f, 1));
		SchemaArcheryScena(controller, 10, new Vector2(-1.8f, 0.5f), new Vector2(-0.6f, -0.5f), new Vector2(0.6f, 0.5f), new Vector2(1.8f, -0.5f));

		controller.arcoRosso = ArcoArcheryScena(radice, controller, Giocatore.ROSSO, new Vector3(0, -4), 90);
		controller.arcoBlu = ArcoArcheryScena(radice, controller, Giocatore.BLU, new Vector3(0, 4), -90);
		radice.SetActive(true);
	}

	/// <summary>A pattern with its arrows, its targets hidden until it comes.</summary>
	static void SchemaArcheryScena(ControllerArchery controller, int munizioni, params Vector2[] posizioni)
	{
		SchemaArchery schema = Oggetto(controller.containerSchemi.gameObject, "Schema", Vector3.zero).AddComponent<SchemaArchery>();
		schema.munizioni = munizioni;
		schema.controllerLivello = controller;
		foreach (Vector2 posizione in posizioni)
		{
			GameObject bersaglio = Oggetto(schema.gameObject, "Bersaglio", posizione);
			bersaglio.tag = Etichette.BERSAGLIO_ARCHERY;
			BersaglioArchery script = bersaglio.AddComponent<BersaglioArchery>();
			script.schema = schema;
			script.myCollider = bersaglio.AddComponent<CircleCollider2D>();
			script.myCollider.radius = 0.45f;
			script.myCollider.isTrigger = true;
			Oggetto(bersaglio, "Faccia", posizione).AddComponent<SpriteRenderer>();
			bersaglio.SetActive(false);
		}
	}

	/// <summary>
	/// A bow turned to its aim (its local X): its string's anchor and quiver at its middle, where
	/// its arrows are nocked; the pool of its arrows, which they fly in, and the pool of those in
	/// its quiver, which fills it when ready.
	/// </summary>
	static ArcoArchery ArcoArcheryScena(GameObject radice, ControllerArchery controller, Giocatore giocatore, Vector3 posizione, float angolo)
	{
		GameObject oggetto = Oggetto(radice, "Arco" + giocatore, posizione);
		oggetto.transform.rotation = Quaternion.Euler(0, 0, angolo);
		oggetto.AddComponent<SpriteRenderer>();
		ArcoArchery arco = oggetto.AddComponent<ArcoArchery>();
		arco.controller = controller;
		arco.giocatore = new GiocatoreArchery { giocatore = giocatore, angoloMinimo = 0, angoloMassimo = 180, rangeLunghezza = new Vector2(0, 1) };
		arco.velocitaThrow = 1;
		arco.sensibilitaInclinazione = 0.5f;
		arco.velocitaRitornoInclinazione = 5;
		arco.sensibilitaCaricamento = 0.5f;
		arco.secondiCooldown = 0.4f;
		arco.munizioni = 26;
		arco.tempoCooldownCPU = 1.2f;
		arco.suonoFrecciaLanciata = new[] { Suono("freccia") };
		arco.suonoCordaVuota = Suono("corda");
		arco.ancoraCordaCentrale = Oggetto(oggetto, "AncoraCordaCentrale", posizione).transform;
		arco.containerFrecceFaretra = Oggetto(oggetto, "Faretra", posizione).transform;

		GameObject freccia = Oggetto(radice, "Freccia" + giocatore, Vector3.zero);
		freccia.SetActive(false);
		freccia.AddComponent<SpriteRenderer>();
		BoxCollider2D collider = freccia.AddComponent<BoxCollider2D>();
		collider.size = new Vector2(0.6f, 0.1f);
		collider.isTrigger = true;
		collider.enabled = false;
		Rigidbody2D corpo = freccia.AddComponent<Rigidbody2D>();
		corpo.isKinematic = true;
		corpo.gravityScale = 0;
		FrecciaArchery scriptFreccia = freccia.AddComponent<FrecciaArchery>();
		scriptFreccia.owner = arco;
		scriptFreccia.distanza = 9;
		scriptFreccia.curvaSparo = AnimationCurve.Linear(0, 0, 1, 1);
		scriptFreccia.punta = Oggetto(freccia, "Punta", new Vector3(0.3f, 0)).transform;
		arco.poolFrecce = Pool<PoolArrowsArchery>(radice, "Frecce" + giocatore, freccia, 3);

		GameObject frecciaFaretra = Oggetto(radice, "FrecciaFaretra" + giocatore, Vector3.zero);
		frecciaFaretra.SetActive(false);
		frecciaFaretra.AddComponent<SpriteRenderer>();
		frecciaFaretra.AddComponent<FrecciaArchery>().owner = arco;
		arco.frecciaFaretraPrefab = frecciaFaretra;
		arco.poolFrecceFaretra = Pool<PoolArrowsArchery>(radice, "FaretraPool" + giocatore, frecciaFaretra, 0);
		arco.poolFrecceFaretra.callbackInizializzazione.AddListener(arco.PoolInizializzato);

		// The arrow nocked at the start, in the pool's container, where the arrows fly.
		GameObject primaFreccia = Object.Instantiate(freccia, posizione, Quaternion.identity, arco.poolFrecce.container);
		primaFreccia.SetActive(true);
		arco.frecciaIncoccata = primaFreccia.GetComponent<FrecciaArchery>();
		return arco;
	}

	/// <summary>The effects' manager, its pool holding the touch's effect.</summary>
	static void VFXArchery(GameObject radice)
	{
		GameObject effetto = Oggetto(radice, "VFX_Tocco", Vector3.zero);
		effetto.SetActive(false);
		effetto.AddComponent<ParticleSystem>();
		VFXManager vfx = Oggetto(radice, "VFXManager", Vector3.zero).AddComponent<VFXManager>();
		vfx.pool = Pool(radice, "VFX", effetto, 2);
	}
}

using System.Reflection;
using UnityEngine;

public static partial class ScenaGioco
{
	static readonly bool rane = Registra(nameof(ControllerRane), -1, CreaRane);

	/// <summary>The lily pads of the pond, 0.7 wide each way: red's frog's at the bottom, blue's at the top, five between.</summary>
	static readonly Vector2[] ninfeeRane =
	{
		new Vector2(0, -3.2f), new Vector2(0, 3.2f),
		new Vector2(-1.2f, -1.6f), new Vector2(1.2f, -1.6f), new Vector2(0, 0), new Vector2(-1.2f, 1.6f), new Vector2(1.2f, 1.6f)
	};

	/// <summary>The four pools of open water, 1.2 square, beside the frogs' pads.</summary>
	static readonly Vector2[] acqueRane = { new Vector2(-2.2f, -3.2f), new Vector2(2.2f, -3.2f), new Vector2(-2.2f, 3.2f), new Vector2(2.2f, 3.2f) };

	/// <summary>Where the insects come: over the five middle pads, and over the four pools.</summary>
	static readonly Vector2[] posizioniMoscaRane =
	{
		new Vector2(-1.2f, -1.6f), new Vector2(1.2f, -1.6f), new Vector2(0, 0), new Vector2(-1.2f, 1.6f), new Vector2(1.2f, 1.6f),
		new Vector2(-2.1f, -3.2f), new Vector2(2.1f, -3.2f), new Vector2(-2.1f, 3.2f), new Vector2(2.1f, 3.2f)
	};

	/// <summary>
	/// The frogs' pond, seen from above under a camera 10 high: red's frog on its pad at (0, -3.2),
	/// blue's at (0, 3.2), five pads between them with |x| at most 1.2, so that a jump from pad to pad
	/// keeps over pads and lilies, and a pool of open water (tagged Acqua) beside each frog's pad,
	/// past x 1.6 each side. Flies and dragonflies come over the middle pads and over the pools. Each
	/// frog turns on its pad, its mouth 0.8 ahead of it; a tap on a player's half of the screen (red's
	/// the lower) makes that player's frog jump, on its turn; blue's half takes no taps against the
	/// CPU, whose frog jumps by itself. The frog hides at y -7 or 7 when it drowns. The level's
	/// GameManager holds the leap's curve with no pad near.
	/// </summary>
	public static void CreaRane()
	{
		GameObject radice = Radice(nameof(ControllerRane));
		Telecamera(radice, 5);
		Oggetto(radice, "Stagno", new Vector3(0, 0, 1)).AddComponent<SpriteRenderer>();

		ControllerRane controller = Oggetto(radice, "Controller", Vector3.zero).AddComponent<ControllerRane>();
		controller.punteggioPerVincere = 5;
		controller.differenzaDiPunteggioPerEstremiDifficolta = 3;
		controller.intervalloDifficoltaEasy = new Vector2(0.2f, 0.4f);
		controller.intervalloDifficoltaMedium = new Vector2(0.4f, 0.7f);
		controller.intervalloDifficoltaHard = new Vector2(0.7f, 1);
		controller.sogliaSpawnMinima = 1.5f;
		controller.sogliaSpawnMassima = 3;
		controller.moscheMassimeContemporaneamente = 4;
		controller.valoreSogliaCPU = new ValoreDifficolta();
		foreach (var (campo, valore) in new[] { ("valoreEasy", 3f), ("valoreMedium", 2f), ("valoreHard", 1.2f) })
			typeof(ValoreDifficolta).GetField(campo, BindingFlags.Instance | BindingFlags.NonPublic).SetValue(controller.valoreSogliaCPU, valore);

		GameObject gameManager = Oggetto(radice, "GameManager", Vector3.zero);
		GameManager scriptGameManager = gameManager.AddComponent<GameManager>();
		scriptGameManager.livelloCorrente = gameManager.AddComponent<Livello>();
		scriptGameManager.livelloCorrente.controllerLivello = controller;
		scriptGameManager.curvaSaltoNoNinfea = new AnimationCurve(new Keyframe(0, 0), new Keyframe(0.5f, 1), new Keyframe(1, 0));

		Transform[] ninfee = System.Array.ConvertAll(ninfeeRane, posizione => NinfeaRane(radice, posizione));
		foreach (Vector2 posizione in acqueRane)
		{
			GameObject acqua = Oggetto(radice, "Acqua", posizione);
			acqua.tag = "Acqua";
			BoxCollider2D collider = acqua.AddComponent<BoxCollider2D>();
			collider.size = new Vector2(1.2f, 1.2f);
			collider.isTrigger = true;
			acqua.AddComponent<SpriteRenderer>();
		}

		controller.posizioniMosca = System.Array.ConvertAll(posizioniMoscaRane, posizione =>
			new ControllerRane.PosizioneMosca { posizione = Oggetto(radice, "PosizioneMosca", posizione).transform });
		controller.poolMosche = PoolRane(radice, "Mosca");
		controller.poolLibellule = PoolRane(radice, "Libellula");

		Rana rossa = RanaRane(radice, controller, Giocatore.ROSSO, ninfee[0], -7, 3);
		controller.ranaBlu = RanaRane(radice, controller, Giocatore.BLU, ninfee[1], 7, -3);
		AreaToccoRane(radice, "ToccoRosso", -2.5f).eventi.onTap.AddListener(tocco => rossa.Salta());
		AreaToccoRane(radice, "ToccoBlu", 2.5f).eventi.onTap.AddListener(tocco =>
		{
			if (!controller.ranaBlu.cpu)
				controller.ranaBlu.Salta();
		});
		radice.SetActive(true);
	}

	/// <summary>A lily pad: a still body on the pads' layer.</summary>
	static Transform NinfeaRane(GameObject radice, Vector2 posizione)
	{
		GameObject ninfea = Oggetto(radice, "Ninfea", posizione);
		ninfea.layer = LayerMask.NameToLayer("Ninfee");
		ninfea.AddComponent<CircleCollider2D>().radius = 0.7f;
		Rigidbody2D corpo = ninfea.AddComponent<Rigidbody2D>();
		corpo.isKinematic = true;
		corpo.gravityScale = 0;
		ninfea.AddComponent<Ninfea>();
		ninfea.AddComponent<SpriteRenderer>();
		return ninfea.transform;
	}

	/// <summary>
	/// A pool of insects, copies of an inactive template on the insects' layer: alive for 8 seconds,
	/// then floating dead for 4.
	/// </summary>
	static PoolSystem PoolRane(GameObject radice, string nome)
	{
		GameObject insetto = Oggetto(radice, nome, Vector3.zero);
		insetto.SetActive(false);
		insetto.layer = LayerMask.NameToLayer("Insetti");
		CircleCollider2D collider = insetto.AddComponent<CircleCollider2D>();
		collider.radius = 0.25f;
		collider.isTrigger = true;
		insetto.AddComponent<SpriteRenderer>();
		Insetto script = insetto.AddComponent<Insetto>();
		script.durataVita = 8;
		script.durataDaMorto = 4;

		return Pool(radice, nome + "Pool", insetto, 6);
	}

	/// <summary>
	/// A frog on its pad: a trigger on a kinematic body, its mouth 0.8 ahead, turning by
	/// <paramref name="velocitaRotazione"/> degrees a frame, its splash, sounds and animator, and
	/// the point it hides at when it drowns, at that height.
	/// </summary>
	static Rana RanaRane(GameObject radice, ControllerRane controller, Giocatore giocatore, Transform ninfea, float yNascosta, float velocitaRotazione)
	{
		GameObject oggetto = Oggetto(radice, giocatore == Giocatore.ROSSO ? "RanaRossa" : "RanaBlu", ninfea.position);
		CircleCollider2D collider = oggetto.AddComponent<CircleCollider2D>();
		collider.radius = 0.3f;
		collider.isTrigger = true;
		oggetto.AddComponent<Rigidbody2D>().isKinematic = true;
		oggetto.AddComponent<AudioSource>();

		Rotazione rotazione = oggetto.AddComponent<Rotazione>();
		rotazione.isPlaying = true;
		rotazione.tipoRotazione = Rotazione.TipoRotazione.Lineare;
		rotazione.velocita = velocitaRotazione;
		rotazione.eventiAnimazione = new EventoAnimazione[0];
		typeof(Rotazione).GetField("asseRotazione", BindingFlags.Instance | BindingFlags.NonPublic).SetValue(rotazione, Asse.Z);

		Rana rana = oggetto.AddComponent<Rana>();
		rana.giocatore = new GiocatoreRana { giocatore = giocatore };
		rana.coloreRosso = Color.red;
		rana.coloreBlu = Color.blue;
		rana.layerMaskNinfee = LayerMask.GetMask("Ninfee");
		rana.layerMaskInsetti = LayerMask.GetMask("Insetti");
		rana.distanzaMassimaSalto = 0.6f;
		rana.velocitaSalto = 0.4f;
		rana.curvaSalto = AnimationCurve.Linear(0, 0, 1, 1);
		rana.controller = controller;
		rana.myCollider = collider;
		rana.posizioneBocca = Oggetto(oggetto, "Bocca", ninfea.position + ninfea.up * 0.8f).transform;
		rana.ninfeaSopra = ninfea;
		rana.scriptRotazione = rotazione;
		rana.posizioneNinfeaSpawn = ninfea;
		rana.posizioneNascostaSpawn = Oggetto(radice, "NascostaSpawn", new Vector3(0, yNascosta)).transform;
		rana.animator = oggetto.AddComponent<Animator>();
		rana.splashAcqua = Oggetto(oggetto, "Splash", ninfea.position).AddComponent<ParticleSystem>();
		rana.splashAcqua.gameObject.SetActive(false);
		rana.suoni = new[] { Suono("gracidio") };
		rana.suonoSplash = new[] { Suono("splash") };
		rana.suonoCapocciata = Suono("capocciata");
		rana.partiDaColorare = new[] { Oggetto(oggetto, "Corpo", ninfea.position).AddComponent<SpriteRenderer>() };
		return rana;
	}

	/// <summary>A player's half of the screen, whose tap makes that player's frog jump.</summary>
	static Touchable AreaToccoRane(GameObject radice, string nome, float y)
	{
		GameObject area = Oggetto(radice, nome, new Vector3(0, y));
		BoxCollider2D collider = area.AddComponent<BoxCollider2D>();
		collider.size = new Vector2(6, 5);
		collider.isTrigger = true;
		return area.AddComponent<Touchable>();
	}
}

using UnityEngine;

public static partial class ScenaGioco
{
	static readonly bool fishing = Registra(nameof(ControllerFishing), -1, CreaFishing);

	/// <summary>
	/// Fishing: the sea between red's rod at the bottom (0, -6) and blue's at the top (0, 6), each
	/// rod's touch area its player's half of the screen and its hook resting at its tip, 1 towards
	/// the middle. Fish come in at (-4, 0) and swim right across the field, x from -4 to 4; the
	/// jellyfish comes in from either side of that line. The round asks for the fish's only kind
	/// (id 1); the fish and its pool, the jellyfish and the sea's mesh; the time machine's arrow lets
	/// the CPU cast at random (ScrambioCasuale) and at once, on a flat map (the cast's depth stays 0).
	/// </summary>
	public static void CreaFishing()
	{
		GameObject radice = Radice(nameof(ControllerFishing));
		Telecamera(radice, 7);
		ControllerFishing controller = Oggetto(radice, "Controller", Vector3.zero).AddComponent<ControllerFishing>();
		controller.punteggioPerVincere = 5;
		controller.differenzaDiPunteggioPerEstremiDifficolta = 3;
		controller.intervalloDifficoltaEasy = new Vector2(0.3f, 0.5f);
		controller.intervalloDifficoltaMedium = new Vector2(0.5f, 0.75f);
		controller.intervalloDifficoltaHard = new Vector2(0.75f, 1);
		controller.spawnPesciSinistra = Oggetto(radice, "SpawnPesciSinistra", new Vector3(-4, 0)).transform;
		controller.spawnPesciDestra = Oggetto(radice, "SpawnPesciDestra", new Vector3(4, 0)).transform;
		controller.limitiCampo = Oggetto(radice, "LimitiCampo", Vector3.zero).AddComponent<Box>();
		controller.limitiCampo.tipoBox = Box.TipoBox.Coordinate;
		controller.limitiCampo.xMinima = -4;
		controller.limitiCampo.xMassima = 4;
		controller.limitiCampo.yMinima = -7;
		controller.limitiCampo.yMassima = 7;
		controller.limitiCampo.zMinima = -1;
		controller.limitiCampo.zMassima = 1;
		controller.limitiCampo.Aggiorna();
		controller.timeMachine.arrow.tempoFrecciaMappa = TempoFreccia.ScrambioCasuale;
		controller.timeMachine.arrow.alternanza = true;
		controller.timeMachine.arrow.tempoFreccia = 1;

		GameObject scena = Oggetto(radice, "Scena", Vector3.zero);
		controller.scenaAttuale = scena.AddComponent<ScenaPesca>();
		controller.scenaAttuale.tipoInformazioneDaIndovinare = scena.AddComponent<InfoObject>();
		controller.scenaAttuale.tipoInformazioneDaIndovinare.id = 1;

		GameObject mare = Oggetto(radice, "Mare", Vector3.zero);
		mare.AddComponent<Mare>().meshRenderer = mare.AddComponent<SkinnedMeshRenderer>();

		controller.cannaRossa = CannaFishing(radice, controller, Giocatore.ROSSO, -6);
		controller.cannaBlu = CannaFishing(radice, controller, Giocatore.BLU, 6);
		controller.poolPesci = Pool(radice, "Pesci", PesceFishing(radice, controller), 6);
		controller.medusa = MedusaFishing(radice, controller);
		radice.SetActive(true);
	}

	/// <summary>
	/// A player's rod at that height: its touch area over the player's half (a trigger with the
	/// rod's Touchable), the line, the hook's button, the net, its particles and sounds, and on the
	/// line the screen border and the hook at the rod's tip: a trigger on a kinematic body, with the
	/// player it lures for.
	/// </summary>
	static CannaDaPesca CannaFishing(GameObject radice, ControllerFishing controller, Giocatore giocatore, float y)
	{
		float verso = -Mathf.Sign(y);
		GameObject oggetto = Oggetto(radice, "Canna" + giocatore, new Vector3(0, y));
		BoxCollider2D area = oggetto.AddComponent<BoxCollider2D>();
		area.size = new Vector2(8, 7);
		area.offset = new Vector2(0, 2.5f * verso);
		area.isTrigger = true;
		oggetto.AddComponent<Touchable>();
		CannaDaPesca canna = oggetto.AddComponent<CannaDaPesca>();
		canna.giocatore = giocatore;
		canna.sogliaCPU = 1;
		canna.curvaAnimazioneLancio = AnimationCurve.Linear(0, 0, 1, 1);
		canna.controller = controller;
		canna.curvaFilo = new CurvaBezier();
		canna.lineRenderer = oggetto.AddComponent<LineRenderer>();
		canna.lineRenderer.positionCount = 2;
		canna.audioMulinello = oggetto.AddComponent<AudioSource>();
		canna.suonoShock = Suono("scossa");
		canna.suonoLancio = new[] { Suono("lancio") };
		canna.suonoSplash = new[] { Suono("splash") };
		canna.particellaScossa = Oggetto(oggetto, "Scossa", oggetto.transform.position).AddComponent<ParticleSystem>();
		canna.particelleSplash = Oggetto(oggetto, "Splash", oggetto.transform.position).AddComponent<ParticleSystem>();
		canna.particelleMulinello = Oggetto(oggetto, "Mulinello", oggetto.transform.position).AddComponent<ParticleSystem>();
		canna.spriteAmo = Oggetto(oggetto, "BottoneAmo", oggetto.transform.position).AddComponent<SpriteRenderer>();
		canna.rete = Oggetto(oggetto, "Rete", oggetto.transform.position);
		canna.rete.SetActive(false);
		// The line's end pieces hang from an object of their own at the rod, so that they take no
		// finger for it: against the CPU, blue's rod takes none.
		GameObject lenza = Oggetto(radice, "Lenza" + giocatore, oggetto.transform.position);
		GameObject bordo = Oggetto(lenza, "BordoSchermo", oggetto.transform.position);
		bordo.AddComponent<SpriteRenderer>();
		bordo.AddComponent<BoxCollider2D>().size = new Vector2(8, 0.2f);
		canna.bordoSchermo = bordo.transform;

		Vector3 punta = new Vector3(0, y + verso);
		canna.punta = Oggetto(oggetto, "Punta", punta).transform;
		GameObject amo = Oggetto(lenza, "Amo", punta);
		amo.AddComponent<SpriteRenderer>();
		amo.AddComponent<CircleCollider2D>().radius = 0.3f;
		amo.GetComponent<CircleCollider2D>().isTrigger = true;
		Rigidbody2D corpo = amo.AddComponent<Rigidbody2D>();
		corpo.isKinematic = true;
		corpo.gravityScale = 0;
		amo.AddComponent<AmoCannaDaPesca>().canna = canna;
		GiocatorePesca giocatorePesca = giocatore == Giocatore.ROSSO ? amo.AddComponent<GiocatoreRosso>() : amo.AddComponent<GiocatoreBlu>();
		giocatorePesca.canna = canna;
		canna.amo = amo.transform;
		return canna;
	}

	/// <summary>
	/// The fish, as an inactive template: a trigger on a kinematic body tagged "Pesce", its kind (id
	/// 1), the point a hook takes it by at its mouth, a little under its middle line, and its body and tail that wobble.
	/// </summary>
	static GameObject PesceFishing(GameObject radice, ControllerFishing controller)
	{
		GameObject oggetto = Oggetto(radice, "Pesce", controller.spawnPesciSinistra.position);
		oggetto.SetActive(false);
		oggetto.tag = "Pesce";
		oggetto.AddComponent<SpriteRenderer>();
		CircleCollider2D collisore = oggetto.AddComponent<CircleCollider2D>();
		collisore.radius = 0.4f;
		collisore.isTrigger = true;
		Rigidbody2D corpo = oggetto.AddComponent<Rigidbody2D>();
		corpo.isKinematic = true;
		corpo.gravityScale = 0;
		InfoObject tipo = oggetto.AddComponent<InfoObject>();
		tipo.id = 1;
		Pesce pesce = oggetto.AddComponent<Pesce>();
		pesce.collisore = collisore;
		pesce.tipoInformazione = tipo;
		pesce.posizioneAmo = Oggetto(oggetto, "PosizioneAmo", oggetto.transform.position + new Vector3(0.4f, -0.2f)).transform;
		pesce.velocitaIdleMinima = 1;
		pesce.velocitaIdleMassima = 1.5f;
		pesce.velocitaInseguimentoMassima = 3;
		pesce.velocitaLerpRotazione = 4;
		pesce.sogliaPresoDallaCanna = 0.8f;
		pesce.velocitaMassimaAnimazionePendolo = 3;
		pesce.velocitaPendoloCorpoMinima = 0.5f;
		pesce.velocitaPendoloCodaMinima = 1;
		pesce.suonoPreso = Suono("preso");
		pesce.cannaDaPescaRossa = controller.cannaRossa;
		pesce.cannaDaPescaBlu = controller.cannaBlu;
		pesce.pendoloCorpo = PendoloFishing(oggetto, "Corpo", 0, 10, 1);
		pesce.pendoloCoda = PendoloFishing(oggetto, "Coda", -0.4f, 25, 2);
		return oggetto;
	}

	/// <summary>A part of the fish that wobbles that many degrees at that speed about its local x axis, the Pendolo's default.</summary>
	static Pendolo PendoloFishing(GameObject pesce, string nome, float x, float angolo, float velocita)
	{
		Pendolo pendolo = Oggetto(pesce, nome, pesce.transform.position + new Vector3(x, 0)).AddComponent<Pendolo>();
		pendolo.gameObject.AddComponent<SpriteRenderer>();
		pendolo.curva = new AnimationCurve(new Keyframe(0, 0), new Keyframe(0.5f, 1), new Keyframe(1, 0));
		pendolo.angolo = angolo;
		pendolo.velocita = velocita;
		pendolo.isPlaying = true;
		return pendolo;
	}

	/// <summary>
	/// The jellyfish, hidden until it first comes in: a trigger, its bubbles, its four tentacles'
	/// lines and their curves, and the push it swims by, 1 to 2 a second.
	/// </summary>
	static Medusa MedusaFishing(GameObject radice, ControllerFishing controller)
	{
		GameObject oggetto = Oggetto(radice, "Medusa", new Vector3(4, 0));
		oggetto.SetActive(false);
		oggetto.AddComponent<SpriteRenderer>();
		CircleCollider2D collisore = oggetto.AddComponent<CircleCollider2D>();
		collisore.radius = 0.5f;
		collisore.isTrigger = true;
		Medusa medusa = oggetto.AddComponent<Medusa>();
		medusa.bolle = Oggetto(oggetto, "Bolle", oggetto.transform.position).AddComponent<ParticleSystem>();
		medusa.suonoMedusa = Suono("medusa");
		medusa.curvaAnimazioneSpinta = new AnimationCurve(new Keyframe(0, 0), new Keyframe(0.3f, 0.7f), new Keyframe(0.6f, 0.9f), new Keyframe(1, 1));
		medusa.potenzaSpinta = 0.75f;
		medusa.potenzaSpintaMinima = 0.5f;
		medusa.potenzaSpintaMassima = 1;
		medusa.limiteDestro = controller.spawnPesciDestra;
		medusa.tentacoloSinistraOutline = Oggetto(oggetto, "TentacoloSinistraOutline", oggetto.transform.position).AddComponent<LineRenderer>();
		medusa.tentacoloSinistraFill = Oggetto(oggetto, "TentacoloSinistraFill", oggetto.transform.position).AddComponent<LineRenderer>();
		medusa.tentacoloDestraOutline = Oggetto(oggetto, "TentacoloDestraOutline", oggetto.transform.position).AddComponent<LineRenderer>();
		medusa.tentacoloDestraFill = Oggetto(oggetto, "TentacoloDestraFill", oggetto.transform.position).AddComponent<LineRenderer>();
		return medusa;
	}
}

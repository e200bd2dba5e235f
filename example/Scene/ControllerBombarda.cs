using System.Collections.Generic;
using System.Reflection;
using UnityEngine;

public static partial class ScenaGioco
{
	static readonly bool bombarde = Registra(nameof(ControllerBombarda), -1, CreaBombarda);

	/// <summary>
	/// Castle cannons, under a camera 16 high turned upside down, so that red's castle, at the top
	/// of the world (its cannon at (0, 7), facing down), is at the bottom of the screen, and blue's
	/// at (0, -7) at the top. The field runs from (-3.5, 9) to (3.5, -9): red's soldiers set off 3
	/// inside its top (y 6) for blue's castle, blue's 3 inside its bottom (y -6) for red's. Each
	/// player's half of the screen (red's y 0 to 8, blue's 0 to -8) is its button: a press charges
	/// its cannon and the release fires it through the finger's point. Blue's cannon swings its
	/// pendulum from x 3 to x -3 across y -1.8 to -1 (the points its CPU looks at).
	/// </summary>
	public static void CreaBombarda()
	{
		GameObject radice = Radice(nameof(ControllerBombarda));
		Camera telecamera = Telecamera(radice, 8);
		telecamera.transform.rotation = Quaternion.Euler(0, 0, 180);
		GameObject campo = Oggetto(radice, "Campo", new Vector3(0, 0, 1));
		campo.AddComponent<SpriteRenderer>();

		ControllerBombarda controller = Oggetto(radice, "Controller", Vector3.zero).AddComponent<ControllerBombarda>();
		controller.differenzaDiPunteggioPerEstremiDifficolta = 3;
		controller.intervalloDifficoltaEasy = new Vector2(0, 0.3f);
		controller.intervalloDifficoltaMedium = new Vector2(0.3f, 0.6f);
		controller.intervalloDifficoltaHard = new Vector2(0.6f, 1);
		controller.velocitaSoldatiMinima = 1;
		controller.velocitaSoldatiMassima = 2;
		controller.vitaIniziale = 5;
		controller.punteggioPerVincere = 5;
		controller.tempoPerDifficoltaMassima = 60;
		controller.curvaAumentoDifficolta = AnimationCurve.Linear(0, 0, 1, 1);
		controller.intervalloTempoSpawn = new Vector2(3, 1);
		controller.intervalloVelocitaPendolo = new Vector2(0.5f, 1);
		controller.aumentoDifficolta = true;
		controller.puntoCampoAltoSinistra = Oggetto(radice, "CampoAltoSinistra", new Vector3(-3.5f, 9)).transform;
		controller.puntoCampoBassoDestra = Oggetto(radice, "CampoBassoDestra", new Vector3(3.5f, -9)).transform;
		controller.shaker = ShakerBombarda(campo);

		// The templates the pools copy: a soldier on the soldiers' layer, a ball, a puff of dust.
		GameObject soldato = Oggetto(radice, "Soldato", Vector3.zero);
		soldato.SetActive(false);
		soldato.layer = LayerMask.NameToLayer("Soldati");
		SoldatoMedievale scriptSoldato = soldato.AddComponent<SoldatoMedievale>();
		soldato.AddComponent<CircleCollider2D>().radius = 0.4f;
		scriptSoldato.animatore = soldato.AddComponent<Animator>();
		scriptSoldato.ombra = Oggetto(soldato, "Ombra", Vector3.zero).transform;
		scriptSoldato.ombra.gameObject.AddComponent<SpriteRenderer>();
		scriptSoldato.offsetOmbra = new Vector2(0, -0.3f);
		scriptSoldato.spriteDaColorare = new[] { Oggetto(soldato, "Corpo", Vector3.zero).AddComponent<SpriteRenderer>() };
		scriptSoldato.elmo = Oggetto(soldato, "Elmo", new Vector3(0, 0.3f)).AddComponent<SpriteRenderer>();
		scriptSoldato.spriteElmi = new[] { new Sprite { name = "Elmo1" }, new Sprite { name = "Elmo2" } };

		GameObject palla = Oggetto(radice, "Palla", Vector3.zero);
		palla.SetActive(false);
		PallaBombarda scriptPalla = palla.AddComponent<PallaBombarda>();
		palla.AddComponent<SpriteRenderer>();
		scriptPalla.colliderInAria = palla.AddComponent<CircleCollider2D>();
		scriptPalla.colliderInAria.radius = 0.3f;
		scriptPalla.colliderInAria.isTrigger = true;
		scriptPalla.trail = palla.AddComponent<TrailRenderer>();
		scriptPalla.ombra = Oggetto(palla, "Ombra", Vector3.zero).transform;
		scriptPalla.ombra.gameObject.AddComponent<SpriteRenderer>();
		scriptPalla.raggioImpatto = 1.2f;
		scriptPalla.offsetOmbraFinale = 1.5f;
		scriptPalla.layerSoldati = "Soldati";
		scriptPalla.suonoMassoRotto = Suono("massoRotto");
		scriptPalla.particellaEsplosione = Oggetto(radice, "Esplosione", Vector3.zero).AddComponent<ParticleSystem>();

		GameObject polverone = Oggetto(radice, "Polverone", Vector3.zero);
		polverone.SetActive(false);
		polverone.AddComponent<Polverone>();
		polverone.AddComponent<SpriteRenderer>();

		controller.giocatoreRosso = CastelloBombarda(radice, controller, Giocatore.ROSSO, soldato, palla, polverone);
		controller.giocatoreBlu = CastelloBombarda(radice, controller, Giocatore.BLU, soldato, palla, polverone);
		radice.SetActive(true);
	}

	/// <summary>
	/// A player's castle (its damage flash and five battlements) with its cannon, its pools, its
	/// swinging aim and the button over its half of the screen.
	/// </summary>
	static Bombarda CastelloBombarda(GameObject radice, ControllerBombarda controller, Giocatore giocatore, GameObject soldato, GameObject palla, GameObject polverone)
	{
		bool rosso = giocatore == Giocatore.ROSSO;
		float verso = rosso ? 1 : -1;
		GameObject castello = Oggetto(radice, "Bombarda" + giocatore, new Vector3(0, 7 * verso));
		castello.transform.rotation = Quaternion.Euler(0, 0, rosso ? 180 : 0);
		Bombarda bombarda = castello.AddComponent<Bombarda>();
		bombarda.controller = controller;
		bombarda.giocatore = new GiocatoreBombarda { giocatore = giocatore, destra = !rosso };
		bombarda.giocatore.cannoneMoscio = Oggetto(castello, "CannoneMoscio", castello.transform.position).AddComponent<SpriteRenderer>();
		bombarda.velocitaRiempimentoCannone = 2;
		bombarda.risoluzioneRaycast = 10;
		bombarda.velocitaPalla = 8;
		bombarda.lunghezzaRaggio = 1;
		bombarda.raggioCircleCast = 1.5f;
		bombarda.coloreRosso = Color.red;
		bombarda.coloreBlu = Color.blue;
		bombarda.intervalloShake = new Vector2(0.1f, 0.2f);
		bombarda.intervalloPitchCannone = new Vector2(0.9f, 1.1f);
		bombarda.layerMaskSoldati = LayerMask.GetMask("Soldati");

		bombarda.sfondoCastello = Oggetto(castello, "SfondoCastello", castello.transform.position).AddComponent<SpriteRenderer>();
		bombarda.sfondoCastello.enabled = false;
		bombarda.coloreDannoCastello = Color.red;
		bombarda.listaMerletti = new SpriteRenderer[5];
		for (int i = 0; i < bombarda.listaMerletti.Length; i++)
			bombarda.listaMerletti[i] = Oggetto(castello, "Merletto" + i, castello.transform.position + new Vector3(i - 2, 0.8f * verso)).AddComponent<SpriteRenderer>();
		bombarda.spriteMerlettiRotti = new[] { new Sprite { name = "MerlettoRotto" } };
		bombarda.suonoCannone = Suono("cannone");
		bombarda.suonoPuff = new[] { Suono("puff") };
		bombarda.suoniSpada = new[] { Suono("spada1"), Suono("spada2") };

		GameObject cannone = Oggetto(castello, "Cannone", castello.transform.position);
		cannone.AddComponent<SpriteRenderer>();
		bombarda.shakerCannone = ShakerBombarda(cannone);
		bombarda.boccaCannone = Oggetto(cannone, "Bocca", castello.transform.position - new Vector3(0, verso)).transform;
		bombarda.poolSoldati = Pool(radice, "PoolSoldati" + giocatore, soldato, 6);
		bombarda.poolPalle = Pool(radice, "PoolPalle" + giocatore, palla, 6);
		bombarda.poolPolverone = Pool(radice, "PoolPolverone" + giocatore, polverone, 6);

		// The aim swings 30 degrees to either side, its tip 6 ahead of the cannon.
		GameObject mirino = Oggetto(castello, "Pendolo", castello.transform.position);
		mirino.transform.localRotation = Quaternion.Euler(0, 0, -30);
		Pendolo pendolo = mirino.AddComponent<Pendolo>();
		typeof(Pendolo).GetField("asseRotazione", BindingFlags.Instance | BindingFlags.NonPublic).SetValue(pendolo, Asse.Z);
		pendolo.angolo = 60;
		pendolo.curva = new AnimationCurve(new Keyframe(0, 0), new Keyframe(0.5f, 1), new Keyframe(1, 0));
		bombarda.pendolo = pendolo;
		bombarda.targetCPU = Oggetto(mirino, "Punta", Vector3.zero).transform;
		bombarda.targetCPU.localPosition = new Vector3(0, 6);
		pendolo.loopLFO = new Pendolo.LoopLFO
		{
			puntoMaggioreVelocita = Oggetto(radice, "PuntoCentro" + giocatore, new Vector3(0, verso)).transform,
			puntoSindistra = Oggetto(radice, "PuntoSinistra" + giocatore, new Vector3(-3, 1.8f * verso)).transform,
			puntoDestra = Oggetto(radice, "PuntoDestra" + giocatore, new Vector3(3, 1.8f * verso)).transform,
		};

		GameObject pulsante = Oggetto(radice, "Pulsante" + giocatore, new Vector3(0, 4 * verso));
		BoxCollider2D area = pulsante.AddComponent<BoxCollider2D>();
		area.size = new Vector2(9, 8);
		area.isTrigger = true;
		Touchable touchable = pulsante.AddComponent<Touchable>();
		touchable.eventi.onPress.AddListener(tocco => bombarda.OnPress());
		touchable.eventi.onRelease.AddListener(tocco => bombarda.OnRelease());
		return bombarda;
	}

	static Shaker ShakerBombarda(GameObject oggetto)
	{
		Shaker shaker = oggetto.AddComponent<Shaker>();
		shaker.listaOneShot = new List<OneShotShake>();
		shaker.modificatoreIntensita = Vector3.one;
		shaker.curvaMovimento = AnimationCurve.Linear(0, 0, 1, 1);
		return shaker;
	}
}

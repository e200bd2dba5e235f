using System.Collections.Generic;
using UnityEngine;

public static partial class ScenaGioco
{
	static readonly bool shuriken = Registra(nameof(ControllerShuriken), -1, CreaShuriken);

	/// <summary>
	/// Shuriken: a field 22.5 wide and 40 long (the camera's view) inside solid walls, blue's end at
	/// the top (y 18 to 21) and red's at the bottom, each a trigger where the shuriken is caught. The
	/// canes stand on the middle line, red's at y -12 and blue's at y 12, coming in from the sides;
	/// the shuriken waits in red's hand at (0, -17), its blade a wider trigger around it. The CPU's
	/// hand, a virtual touch on the shuriken, waits in blue's end, on while the CPU plays.
	/// </summary>
	public static void CreaShuriken()
	{
		GameObject radice = Radice(nameof(ControllerShuriken));
		Camera telecamera = Telecamera(radice, 20);

		Parametri parametri = Oggetto(radice, "Parametri", Vector3.zero).AddComponent<Parametri>();
		parametri.TipoDeltaCanne = Parametri.TipoParametro.Fisso;
		parametri.CanneMinime = 1;
		parametri.CanneMassime = 2;
		parametri.CpuUsaTimeLoop = true;
		parametri.TimeLoopInDifficile = 0.5f;
		parametri.TimeLoopInFacile = 2;
		parametri.MirinoCliccatoPrimoLancio = true;

		ControllerShuriken controller = Oggetto(radice, "Controller", Vector3.zero).AddComponent<ControllerShuriken>();
		controller.punteggioPerVincere = 5;
		controller.differenzaDiPunteggioPerEstremiDifficolta = 3;
		controller.intervalloDifficoltaEasy = new Vector2(0.2f, 0.4f);
		controller.intervalloDifficoltaMedium = new Vector2(0.5f, 0.7f);
		controller.intervalloDifficoltaHard = new Vector2(0.85f, 1);
		controller.telecamera = telecamera;
		controller.containerCanne = Oggetto(radice, "ContainerCanne", Vector3.zero).transform;
		controller.limiteDx = Oggetto(radice, "LimiteDx", new Vector3(11.25f, 0)).transform;
		controller.coordinataCanneBlu = Oggetto(radice, "CoordinataCanneBlu", new Vector3(0, 12)).transform;
		controller.coordinataCanneRosse = Oggetto(radice, "CoordinataCanneRosse", new Vector3(0, -12)).transform;
		controller.listaCanneRosse = new List<CannaBamboo>();
		controller.listaCanneBlu = new List<CannaBamboo>();
		controller.mirinoRosso = Oggetto(radice, "MirinoRosso", new Vector3(0, -8));
		controller.mirinoRosso.AddComponent<SpriteRenderer>();
		controller.mirinoBlu = Oggetto(radice, "MirinoBlu", new Vector3(0, 8));
		controller.mirinoBlu.AddComponent<SpriteRenderer>();

		// The walls bounce the shuriken; the ends inside them catch it.
		MuroShuriken(radice, "MuroSinistro", new Vector2(-11.75f, 0), new Vector2(1, 44), false);
		MuroShuriken(radice, "MuroDestro", new Vector2(11.75f, 0), new Vector2(1, 44), false);
		MuroShuriken(radice, "MuroSud", new Vector2(0, -21.5f), new Vector2(24.5f, 1), false);
		MuroShuriken(radice, "MuroNord", new Vector2(0, 21.5f), new Vector2(24.5f, 1), false);
		MuroShuriken(radice, "FondoRosso", new Vector2(0, -19.5f), new Vector2(22.5f, 3), true);
		MuroShuriken(radice, "FondoBlu", new Vector2(0, 19.5f), new Vector2(22.5f, 3), true);

		// The canes' prefabs, outside the scene as prefabs are: under an object that stays off, so
		// that their copies start on.
		GameObject prefab = Oggetto(radice, "Prefab", Vector3.zero);
		prefab.SetActive(false);
		controller.prefabCannaRossa = CannaShuriken(prefab, "CannaRossa");
		controller.prefabCannaBlu = CannaShuriken(prefab, "CannaBlu");

		controller.shuriken = ShurikenShuriken(radice, controller, new Vector3(0, -17));

		// The CPU's hand: a virtual touch on the shuriken, on while the CPU plays.
		GameObject cpu = Oggetto(radice, "CPU", new Vector3(0, 8));
		cpu.SetActive(false);
		ToccoVirtuale toccoCPU = cpu.AddComponent<ToccoVirtuale>();
		toccoCPU.specificaTouchable = true;
		toccoCPU.listaTouchable = new ToccoVirtuale.ListaTouchables { lista = new[] { controller.shuriken.scriptTouchable } };
		controller.scriptCPU = cpu.AddComponent<ShurikenCPU>();
		controller.scriptCPU.controller = controller;
		controller.scriptCPU.toccoVirtuale = toccoCPU;
		controller.controlliGiocatoreCPU = cpu;
		radice.SetActive(true);
	}

	/// <summary>A wall of the field, or an end where the shuriken is caught (a trigger).</summary>
	static void MuroShuriken(GameObject radice, string nome, Vector2 centro, Vector2 dimensione, bool fondo)
	{
		BoxCollider2D muro = Oggetto(radice, nome, centro).AddComponent<BoxCollider2D>();
		muro.size = dimensione;
		muro.isTrigger = fondo;
	}

	/// <summary>
	/// A cane: its two halves (their object's parent holds the sound), the cut's particles, short
	/// and not looping, and the collider 2 wide and 1 high, tagged Canna, on a child of the cane.
	/// </summary>
	static GameObject CannaShuriken(GameObject prefab, string nome)
	{
		GameObject oggetto = Oggetto(prefab, nome, Vector3.zero);
		oggetto.AddComponent<AudioSource>();
		CannaBamboo canna = oggetto.AddComponent<CannaBamboo>();
		canna.sotto = Oggetto(oggetto, "Sotto", Vector3.zero).AddComponent<SpriteRenderer>();
		canna.sotto.material = new Material();
		canna.sopra = Oggetto(oggetto, "Sopra", Vector3.zero).AddComponent<SpriteRenderer>();
		canna.sopra.material = new Material();
		canna.particella = Oggetto(oggetto, "Particelle", Vector3.zero).AddComponent<ParticleSystem>();
		ParticleSystem.MainModule principale = canna.particella.main;
		principale.loop = false;
		principale.duration = 0.2f;
		principale.startLifetimeMultiplier = 0.2f;
		canna.suonoTaglio = Suono("taglio");
		GameObject collisore = Oggetto(oggetto, "Collisore", Vector3.zero);
		collisore.tag = "Canna";
		BoxCollider2D box = collisore.AddComponent<BoxCollider2D>();
		box.size = new Vector2(2, 1);
		box.isTrigger = true;
		return oggetto;
	}

	/// <summary>
	/// The shuriken: a body without gravity that bounces off the walls, touched within its blade (a
	/// trigger 0.8 round), with its sprites, shadows, trail and whirring sound; it is thrown at 30 a
	/// second, spinning at 1080 degrees a second.
	/// </summary>
	static Shuriken ShurikenShuriken(GameObject radice, ControllerShuriken controller, Vector3 posizione)
	{
		GameObject oggetto = Oggetto(radice, "Shuriken", posizione);
		CircleCollider2D cerchio = oggetto.AddComponent<CircleCollider2D>();
		cerchio.radius = 0.5f;
		cerchio.sharedMaterial = new PhysicsMaterial2D { bounciness = 1 };
		Rigidbody2D corpo = oggetto.AddComponent<Rigidbody2D>();
		corpo.gravityScale = 0;
		Shuriken shuriken = oggetto.AddComponent<Shuriken>();
		shuriken.controller = controller;
		shuriken.myRigid = corpo;
		shuriken.scriptTouchable = oggetto.AddComponent<Touchable>();
		shuriken.suonoPreso = Suono("preso");
		shuriken.trail = oggetto.AddComponent<TrailRenderer>();
		shuriken.isRaccolto = true;
		shuriken.elevazioneOmbra = 0.5f;
		shuriken.velocitaMinima = 100;
		shuriken.velocitaMassima = 1000;
		shuriken.velocitaRotazioneMassima = 1080;
		shuriken.effetto = 1;
		shuriken.velocitaLancio = 30;

		shuriken.sprite = Oggetto(oggetto, "Sprite", posizione).transform;
		shuriken.spriteNormale = Oggetto(shuriken.sprite.gameObject, "SpriteNormale", posizione).AddComponent<SpriteRenderer>();
		shuriken.spriteFast = Oggetto(shuriken.sprite.gameObject, "SpriteFast", posizione).AddComponent<SpriteRenderer>();
		shuriken.ombra = Oggetto(oggetto, "Ombra", posizione).transform;
		shuriken.ombra.gameObject.AddComponent<SpriteRenderer>();
		shuriken.ombraNormale = Oggetto(oggetto, "OmbraNormale", posizione).AddComponent<SpriteRenderer>();
		shuriken.ombraFast = Oggetto(oggetto, "OmbraFast", posizione).AddComponent<SpriteRenderer>();

		shuriken.scriptSuono = oggetto.AddComponent<SuonoVariaConVelocita>();
		shuriken.scriptSuono.attivo = true;
		shuriken.scriptSuono.volumeMinimo = 0.1f;
		shuriken.scriptSuono.volumeMassimo = 1;
		shuriken.scriptSuono.velocitaLerp = 0.1f;
		shuriken.scriptSuono.deltaPosizionePerVariazioneMassima = 0.25f;
		shuriken.scriptSuono.pitchMinimo = 1;
		shuriken.scriptSuono.pitchMassimo = 1;
		shuriken.scriptSuono.audioSource = oggetto.AddComponent<AudioSource>();
		shuriken.scriptSuono.audioSource.clip = Suono("sibilo");
		shuriken.scriptSuono.target = oggetto.transform;

		GameObject lama = Oggetto(oggetto, "Lama", posizione);
		CircleCollider2D cerchioLama = lama.AddComponent<CircleCollider2D>();
		cerchioLama.radius = 0.8f;
		cerchioLama.isTrigger = true;
		lama.AddComponent<ParteTagliente>().scriptShuriken = shuriken;
		return shuriken;
	}
}

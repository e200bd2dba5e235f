using UnityEngine;

public static partial class ScenaGioco
{
	static readonly bool sottacqua = Registra(nameof(ControllerSottacqua), -1, CreaSottacqua);

	/// <summary>
	/// Underwater race: the water is the screen, 9 wide and 16 high, which scrolls right with the
	/// camera's container; a wall across its middle splits it into red's half (below) and blue's
	/// (above), with walls along its top, its bottom and its right side that scroll with it. Red's
	/// fish starts at (0, -4), blue's at (0, 4). The blocks of obstacles come from the right
	/// (the first at x 18, each next 6 behind) and drift to the screen's left edge, where they go:
	/// in each half a column of coral with a gap (its checkpoint in the middle of it), and in the
	/// harder blocks a piranha that swims up and down before the gap.
	/// </summary>
	public static void CreaSottacqua()
	{
		GameObject radice = Radice(nameof(ControllerSottacqua));
		GameObject containerCamera = Oggetto(radice, "ContainerCamera", Vector3.zero);
		Camera telecamera = Telecamera(radice, 8);
		telecamera.transform.SetParent(containerCamera.transform, true);
		Oggetto(containerCamera, "Sfondo", new Vector3(0, 0, 1)).AddComponent<SpriteRenderer>();
		Bordo(containerCamera, "MuroCentrale", new Vector2(0, 0), new Vector2(12, 0.4f));
		Bordo(containerCamera, "MuroAlto", new Vector2(0, 8.5f), new Vector2(12, 1));
		Bordo(containerCamera, "MuroBasso", new Vector2(0, -8.5f), new Vector2(12, 1));
		Bordo(containerCamera, "MuroDestro", new Vector2(5, 0), new Vector2(1, 18));

		ControllerSottacqua controller = Oggetto(radice, "Controller", Vector3.zero).AddComponent<ControllerSottacqua>();
		controller.punteggioPerVincere = 1;
		controller.differenzaDiPunteggioPerEstremiDifficolta = 1;
		controller.intervalloDifficoltaEasy = new Vector2(0.3f, 0.5f);
		controller.intervalloDifficoltaMedium = new Vector2(0.5f, 0.75f);
		controller.intervalloDifficoltaHard = new Vector2(0.75f, 1);
		controller.vitaMassima = 3;
		controller.distanzaBlocchi = 6;
		controller.numeroBlocchiConsecutiviDaCreare = 4;
		controller.secondiPerDifficoltaMassima = 45;
		controller.intervalloVelocitaCamera = new Vector2(1, 2.5f);
		controller.curvaVelocitaCamera = AnimationCurve.Linear(0, 0, 1, 1);
		controller.frequenzaControlloCPUEasy = 0.5f;
		controller.frequenzaControlloCPUMedium = 0.25f;
		controller.frequenzaControlloCPUHard = 0.1f;
		controller.spawnerBlocchi = new Vector3(18, 0);
		controller.containerCamera = containerCamera.transform;
		controller.posizioneBordoSinistro = Oggetto(containerCamera, "BordoSinistro", new Vector3(-4.5f, 0)).transform;
		controller.shakerCamera = ShakerBombarda(telecamera.gameObject);
		controller.containerBolle = Oggetto(radice, "Bolle", Vector3.zero).transform;
		controller.containerBlocchi = Oggetto(radice, "Blocchi", Vector3.zero).transform;
		controller.listaMovimentoPirana = new Muovi[0];

		GameObject prefab = Oggetto(radice, "Prefab", Vector3.zero);
		controller.prefabBlocchiFacili = new[] { BloccoSottacqua(prefab, 2.5f, 3, false), BloccoSottacqua(prefab, 4, 3, false), BloccoSottacqua(prefab, 5.5f, 3, false) };
		controller.prefabBlocchiMedi = new[] { BloccoSottacqua(prefab, 3, 2.4f, false), BloccoSottacqua(prefab, 5, 2.4f, false), BloccoSottacqua(prefab, 4, 2.4f, true) };
		controller.prefabBlocchiDifficili = new[] { BloccoSottacqua(prefab, 2.5f, 2, true), BloccoSottacqua(prefab, 4, 2, true), BloccoSottacqua(prefab, 5.5f, 2, true) };

		controller.pesceRosso = PesceSottacquaGiocatore(radice, containerCamera, controller, Giocatore.ROSSO, new Color(1, 0.3f, 0.3f));
		controller.pesceBlu = PesceSottacquaGiocatore(radice, containerCamera, controller, Giocatore.BLU, new Color(0.3f, 0.5f, 1));
		radice.SetActive(true);
	}

	/// <summary>
	/// A block's template, off: in each half (u up from the middle, up for blue, down for red) a
	/// column of coral 0.8 wide 0.6 left of the block's point, open from u - gap/2 to u + gap/2,
	/// its checkpoint in the middle of the opening and, with a piranha, one 3 left of the block's
	/// point that swims across the opening and back.
	/// </summary>
	static GameObject BloccoSottacqua(GameObject prefab, float u, float apertura, bool pirana)
	{
		GameObject blocco = Oggetto(prefab, "Blocco", Vector3.zero);
		BloccoOstacoliSottacqua script = blocco.AddComponent<BloccoOstacoliSottacqua>();
		script.bolle = new Transform[0];
		foreach (float lato in new[] { 1f, -1f })
		{
			CoralloSottacqua(blocco, lato, 0, u - apertura / 2);
			CoralloSottacqua(blocco, lato, u + apertura / 2, 8);
			Oggetto(blocco, "CheckPoint", new Vector3(-0.6f, lato * u)).tag = "CheckPoint";
			if (pirana)
			{
				GameObject pesce = Oggetto(blocco, "Pirana", new Vector3(-3, lato * (u - apertura / 2 - 0.5f)));
				pesce.tag = "Pirana";
				pesce.AddComponent<SpriteRenderer>();
				pesce.AddComponent<CircleCollider2D>().radius = 0.35f;
				Muovi muovi = pesce.AddComponent<Muovi>();
				muovi.isLocale = true;
				muovi.vettoreMovimento = new Vector3(0, lato * (apertura + 1));
				muovi.velocita = 1.5f;
				muovi.curva = new AnimationCurve(new Keyframe(0, 0), new Keyframe(0.5f, 1), new Keyframe(1, 0));
				muovi.eventiAnimazione = new EventoAnimazione[0];
			}
		}
		blocco.SetActive(false);
		return blocco;
	}

	/// <summary>A piece of coral of the column, in one half, from u da to u a.</summary>
	static void CoralloSottacqua(GameObject blocco, float lato, float da, float a)
	{
		GameObject corallo = Oggetto(blocco, "Corallo", new Vector3(-0.6f, lato * (da + a) / 2));
		corallo.tag = "Corallo";
		corallo.AddComponent<SpriteRenderer>();
		corallo.AddComponent<BoxCollider2D>().size = new Vector2(0.8f, a - da);
	}

	/// <summary>
	/// A player's fish: a round body that floats in the water, with its body and tail that beat as
	/// it swims, and the point the CPU swims for when no checkpoint is near, which scrolls with
	/// the screen.
	/// </summary>
	static PesceSottacqua PesceSottacquaGiocatore(GameObject radice, GameObject containerCamera, ControllerSottacqua controller, Giocatore giocatore, Color colore)
	{
		float lato = giocatore == Giocatore.ROSSO ? -1 : 1;
		Vector3 posizione = new Vector3(0, 4 * lato);
		GameObject oggetto = Oggetto(radice, "Pesce" + giocatore, posizione);
		oggetto.AddComponent<CircleCollider2D>().radius = 0.35f;
		Rigidbody2D corpo = oggetto.AddComponent<Rigidbody2D>();
		corpo.gravityScale = 0;
		corpo.drag = 3;
		PesceSottacqua pesce = oggetto.AddComponent<PesceSottacqua>();
		pesce.giocatore = giocatore;
		pesce.controller = controller;
		pesce.rigidbodyPesce = corpo;
		pesce.velocitaRotazione = 8;
		pesce.velocitaAccelerazione = 25;
		pesce.velocitaMassima = 5;
		pesce.durataInvicibilitaDanno = 1.5f;
		pesce.velocitaLampeggia = 8;
		pesce.coloreLampeggia = Color.white;
		pesce.dannoPirana = 1;
		pesce.dannoCorallo = 1;
		pesce.potenzaSbalzo = 4;
		pesce.intervalloVelocitaPendolo = new Vector2(0.5f, 3);
		pesce.distanzaMassimaCheckpoint = 7;
		pesce.checkpointSenzaMeta = Oggetto(containerCamera, "CheckpointSenzaMeta" + giocatore, new Vector3(1, 4 * lato)).transform;
		pesce.suonoBolla = new[] { Suono("bolla") };
		pesce.suonoMorso = new[] { Suono("morso") };
		pesce.suonoDannoCorallo = new[] { Suono("dannoCorallo") };
		pesce.pesce = Oggetto(oggetto, "Pesce", posizione).transform;
		pesce.pendoloCorpo = PendoloSottacqua(pesce.pesce.gameObject, "Corpo", 0, 10);
		pesce.pendoloCoda = PendoloSottacqua(pesce.pendoloCorpo.gameObject, "Coda", -0.4f, 25);
		pesce.spriteCorpo = pesce.pendoloCorpo.gameObject.AddComponent<SpriteRenderer>();
		pesce.spriteCorpo.color = colore;
		pesce.pendoloCoda.gameObject.AddComponent<SpriteRenderer>().color = colore;
		return pesce;
	}

	/// <summary>A part of the fish that wobbles that many degrees about its local x axis, the Pendolo's default.</summary>
	static Pendolo PendoloSottacqua(GameObject padre, string nome, float x, float angolo)
	{
		Pendolo pendolo = Oggetto(padre, nome, padre.transform.position + new Vector3(x, 0)).AddComponent<Pendolo>();
		pendolo.curva = new AnimationCurve(new Keyframe(0, 0), new Keyframe(0.5f, 1), new Keyframe(1, 0));
		pendolo.angolo = angolo;
		pendolo.velocita = 1;
		pendolo.isPlaying = true;
		return pendolo;
	}
}

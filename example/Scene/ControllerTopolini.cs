using UnityEngine;
using UnityEngine.UI;

public static partial class ScenaGioco
{
	static readonly bool topolini = Registra(nameof(ControllerTopolini), -1, CreaTopolini);

	/// <summary>
	/// Mice, under a camera 10 high: the track runs up the screen between walls at x -3.1 and 3.1;
	/// red's mouse starts at (-1, -4.2), blue's at (1, -4.2), both facing up, and a mouse past the
	/// top comes round from its start. The cheese is at (0, 3.8), its area y 3.2 to 4.4 across the
	/// track. Two paws strike the track: one from the right at y -1.5, one from the left at y 1.2,
	/// each hurting y ±0.6 about its row when it slams. Each player's button is their half of the
	/// screen (red's the lower). Three points win.
	/// </summary>
	public static void CreaTopolini()
	{
		GameObject radice = Radice(nameof(ControllerTopolini));
		Telecamera(radice, 5);
		Oggetto(radice, "Pavimento", new Vector3(0, 0, 1)).AddComponent<SpriteRenderer>();
		Oggetto(radice, "GameManager", Vector3.zero).AddComponent<GameManager>();
		GameObject canvas = BootScene.Figlio(radice, "Canvas");
		canvas.AddComponent<Canvas>();
		ScriptUI ui = canvas.AddComponent<ScriptUI>();
		ui.sliderFormaggio = BootScene.Figlio<Slider>(canvas, "SliderFormaggio");

		ControllerTopolini controller = Oggetto(radice, "Controller", Vector3.zero).AddComponent<ControllerTopolini>();
		controller.punteggioPerVincere = 3;
		controller.differenzaDiPunteggioPerEstremiDifficolta = 2;
		controller.intervalloDifficoltaEasy = new Vector2(0.3f, 0.5f);
		controller.intervalloDifficoltaMedium = new Vector2(0.5f, 0.75f);
		controller.intervalloDifficoltaHard = new Vector2(0.75f, 1);
		controller.intervalloTimerZampe = new Vector2(1.5f, 3);
		controller.tempoMatchPerDifficoltaMassima = 60;
		controller.sogliaFormaggio = 2;
		controller.suonoFormaggioSpawnato = Suono("formaggio");

		foreach (float x in new[] { -3.1f, 3.1f })
			Oggetto(radice, "Muro", new Vector3(x, 0)).AddComponent<BoxCollider2D>().size = new Vector2(0.6f, 12);
		Oggetto(radice, "MuroFondo", new Vector3(0, -5.3f)).AddComponent<BoxCollider2D>().size = new Vector2(6.8f, 0.6f);

		controller.formaggio = CreaFormaggioTopolini(radice);
		Box area = Oggetto(radice, "AreaFormaggio", new Vector3(0, 3.8f)).AddComponent<Box>();
		area.tipoBox = Box.TipoBox.Coordinate;
		area.xMinima = -2.8f;
		area.xMassima = 2.8f;
		area.yMinima = 3.2f;
		area.yMassima = 4.4f;
		area.Aggiorna();
		area.enabled = false;
		controller.areaFormaggio = area;

		GameObject containerZampe = Oggetto(radice, "Zampe", Vector3.zero);
		int pericolo = LayerMask.NameToLayer("Pericolo");
		controller.zampe = new[]
		{
			CreaZampaTopolini(containerZampe, -1.5f, 1, 1, pericolo),
			CreaZampaTopolini(containerZampe, 1.2f, -1, 2, pericolo),
		};

		controller.topoRosso = CreaGiocatoreTopolini(radice, controller, Giocatore.ROSSO, -1);
		controller.topoBlu = CreaGiocatoreTopolini(radice, controller, Giocatore.BLU, 1);
		radice.SetActive(true);
	}

	/// <summary>
	/// The cheese under a holder of its own (its shadow goes on the holder's parent): a blank sprite
	/// with its trigger and its mesh, whose animation plays as it comes out.
	/// </summary>
	static FormaggioTopolini CreaFormaggioTopolini(GameObject radice)
	{
		GameObject supporto = Oggetto(radice, "Formaggio", new Vector3(0, 3.8f));
		GameObject oggetto = Oggetto(supporto, "FormaggioTopolini", supporto.transform.position);
		oggetto.AddComponent<SpriteRenderer>();
		FormaggioTopolini formaggio = oggetto.AddComponent<FormaggioTopolini>();
		CircleCollider2D collider = oggetto.AddComponent<CircleCollider2D>();
		collider.radius = 0.5f;
		collider.isTrigger = true;
		formaggio.myCollider = collider;
		formaggio.mesh = Oggetto(oggetto, "Mesh", oggetto.transform.position).transform;
		formaggio.mesh.gameObject.AddComponent<SpriteRenderer>();
		formaggio.mesh.gameObject.AddComponent<Animation>();
		return formaggio;
	}

	/// <summary>
	/// A paw striking the track at row y, coming in from the side lato gives (1 the right): its root
	/// faces down the track, towards the mice coming up; the paw slides from x 5 beyond that side to
	/// 0.4 above the row, waits a second, slams onto the row and goes back out. Its body (a trigger
	/// capsule across the track on the Pericolo layer, along the path percorso) is on while it
	/// hovers; its harm (a trigger 6 by 1.2 tagged ZampaPericolo) for the instant it lands.
	/// </summary>
	static ZampaGatto CreaZampaTopolini(GameObject contenitore, float y, int lato, int percorso, int pericolo)
	{
		GameObject oggetto = Oggetto(contenitore, "ZampaGatto" + percorso, new Vector3(0, y));
		oggetto.transform.rotation = Quaternion.Euler(0, 0, 180);
		ZampaGatto zampa = oggetto.AddComponent<ZampaGatto>();
		zampa.scalaAlto = 1;
		zampa.scalaBasso = 0.6f;
		zampa.velocitaEntrata = 2;
		zampa.curvaEntrata = AnimationCurve.Linear(0, 0, 1, 1);
		zampa.velocitaZampaGiu = 4;
		zampa.curvaZampaGiu = AnimationCurve.Linear(0, 0, 1, 1);
		zampa.curvaZampaGiuScala = AnimationCurve.Linear(0, 0, 1, 1);
		zampa.velocitaZampaSu = 3;
		zampa.curvaZampaSu = AnimationCurve.Linear(0, 0, 1, 1);
		zampa.velocitaUscita = 2;
		zampa.curvaUscita = AnimationCurve.Linear(0, 0, 1, 1);
		zampa.coloriCasuali = new[] { new Color(0.9f, 0.6f, 0.3f), new Color(0.5f, 0.5f, 0.5f), new Color(0.2f, 0.2f, 0.2f) };
		zampa.suoniSlap = new[] { Suono("slap") };

		zampa.posizioneFuori = Oggetto(oggetto, "PosizioneFuori", new Vector3(5 * lato, y + 0.4f)).transform;
		zampa.posizioneCentrale = Oggetto(oggetto, "PosizioneCentrale", new Vector3(0, y + 0.4f)).transform;
		zampa.posizioneZampaSu = Oggetto(oggetto, "PosizioneZampaSu", new Vector3(0, y + 0.4f)).transform;
		zampa.posizioneZampaGiu = Oggetto(oggetto, "PosizioneZampaGiu", new Vector3(0, y)).transform;

		GameObject mobile = Oggetto(oggetto, "Zampa", zampa.posizioneFuori.position);
		zampa.zampa = mobile.transform;
		zampa.zampaRenderer = mobile.AddComponent<SpriteRenderer>();
		zampa.innerZampaRenderer = Oggetto(mobile, "Interno", mobile.transform.position).AddComponent<SpriteRenderer>();
		zampa.ombra = Oggetto(mobile, "Ombra", mobile.transform.position + new Vector3(0, 0, 0.5f)).transform;
		zampa.ombra.gameObject.AddComponent<SpriteRenderer>();

		GameObject corpo = Oggetto(mobile, "Corpo", mobile.transform.position);
		corpo.layer = pericolo;
		CapsuleCollider2D capsula = corpo.AddComponent<CapsuleCollider2D>();
		capsula.direction = CapsuleDirection2D.Horizontal;
		capsula.size = new Vector2(5.6f, 1);
		capsula.isTrigger = true;
		zampa.colliderZampaFisico = capsula;
		corpo.AddComponent<ControllerZampa>().path = percorso;

		zampa.colliderDanno = Oggetto(mobile, "Danno", mobile.transform.position);
		zampa.colliderDanno.tag = "ZampaPericolo";
		BoxCollider2D danno = zampa.colliderDanno.AddComponent<BoxCollider2D>();
		danno.size = new Vector2(6, 1.2f);
		danno.isTrigger = true;

		zampa.entraOutro = Oggetto(oggetto, "Strisce", oggetto.transform.position).AddComponent<TimelineZampa>();
		zampa.entraOutro.zampaGatto = zampa;
		zampa.entraOutro.attesa = 1;
		return zampa;
	}

	/// <summary>
	/// A player's side: their button (a trigger over their half of the world, y below 0 for red),
	/// their mouse at x on the start line, and the inactive mouse that comes back a second after a
	/// paw catches one.
	/// </summary>
	static Topolino CreaGiocatoreTopolini(GameObject radice, ControllerTopolini controller, Giocatore colore, float x)
	{
		float meta = colore == Giocatore.ROSSO ? -2.5f : 2.5f;
		GameObject oggetto = Oggetto(radice, "Giocatore" + colore, new Vector3(0, meta));
		BoxCollider2D tasto = oggetto.AddComponent<BoxCollider2D>();
		tasto.size = new Vector2(6, 5);
		tasto.isTrigger = true;
		GiocatoreTopolini giocatore = oggetto.AddComponent<GiocatoreTopolini>();
		giocatore.giocatore = colore;
		giocatore.controller = controller;
		giocatore.tastoTopolini = oggetto.AddComponent<Touchable>();
		giocatore.posizioneIniziale = Oggetto(radice, "Partenza" + colore, new Vector3(x, -4.2f)).transform;
		giocatore.tempoRitorno = 1;

		giocatore.prefabTopolino = CreaTopolinoTopolini(radice, controller, giocatore);
		giocatore.prefabTopolino.gameObject.SetActive(false);
		return CreaTopolinoTopolini(radice, controller, giocatore);
	}

	/// <summary>
	/// A wind-up mouse at its player's start: a dynamic body with no gravity and a circle of 0.3,
	/// running at 3 and turning at 5 degrees a second, its sweat and stars, its wind-up sound and its
	/// animator; the CPU looks for paws every 0.1 to 0.3 seconds, the oftener the more paws are in.
	/// </summary>
	static Topolino CreaTopolinoTopolini(GameObject radice, ControllerTopolini controller, GiocatoreTopolini giocatore)
	{
		GameObject oggetto = Oggetto(radice, "Topolino" + giocatore.giocatore, giocatore.posizioneIniziale.position);
		oggetto.AddComponent<SpriteRenderer>();
		Rigidbody2D corpo = oggetto.AddComponent<Rigidbody2D>();
		corpo.gravityScale = 0;
		oggetto.AddComponent<CircleCollider2D>().radius = 0.3f;
		Topolino topolino = oggetto.AddComponent<Topolino>();
		topolino.giocatore = giocatore;
		topolino.controller = controller;
		topolino.velocitaGirata = 5;
		topolino.velocitaMovimento = 3;
		topolino.raggioCollisione = 0.1f;
		topolino.sogliaAngoloDotProduct = 0.5f;
		topolino.layerPericolo = LayerMask.GetMask("Pericolo");
		topolino.intervalloFrequenzaCPU = new Vector2(0.1f, 0.3f);
		topolino.suonoFormaggio = Suono("formaggioPreso");
		topolino.suonoPreso = Suono("preso");
		topolino.suonoWindUp = oggetto.AddComponent<AudioSource>();
		topolino.suonoWindUp.clip = Suono("windUp");
		topolino.myRigid = corpo;
		topolino.myTrans = oggetto.transform;
		topolino.animator = oggetto.AddComponent<Animator>();
		topolino.gocceSudore = Oggetto(oggetto, "GocceSudore", oggetto.transform.position).AddComponent<ParticleSystem>();
		topolino.stelline = Oggetto(oggetto, "Stelline", oggetto.transform.position).AddComponent<ParticleSystem>();
		return topolino;
	}
}

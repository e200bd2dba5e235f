using System.Linq;
using UnityEngine;
using UnityEngine.Events;

public static partial class ScenaGioco
{
	static readonly bool pirati = Registra(nameof(ControllerPirati), -1, CreaPirati);

	/// <summary>
	/// Pirate ships, seen from above by the plain (orthographic) camera, 5 high: a sea 3 wide inside
	/// its walls, red's ship on the left side (centre x -1.2) and blue's on the right, each a circle
	/// of radius 0.5 whose shield slides up and down in front of it (x -0.85 and 0.85) between
	/// heights -0.4 and 0.4: the height of the finger as a fraction of the screen less a half (a
	/// fifth of the finger's height in the world), or the CPU's aim. The cannon mouths are down the
	/// middle; the balls fly up and to the left at first. Each player's finger on their side of the
	/// screen (red's the left) steers their shield. The match (Partita) holds the count before play,
	/// three lives a ship and the ships' shield marks.
	/// </summary>
	public static void CreaPirati()
	{
		GameObject radice = Radice(nameof(ControllerPirati));
		Camera telecamera = Telecamera(radice, 2.5f);
		Oggetto(radice, "Mare", new Vector3(0, 0, 1)).AddComponent<SpriteRenderer>();

		ControllerPirati controller = Oggetto(radice, "Controller", Vector3.zero).AddComponent<ControllerPirati>();
		controller.punteggioPerVincere = 3;
		controller.vitaIniziale = 3;
		controller.differenzaDiPunteggioPerEstremiDifficolta = 2;
		controller.intervalloDifficoltaEasy = new Vector2(0.3f, 0.5f);
		controller.intervalloDifficoltaMedium = new Vector2(0.5f, 0.75f);
		controller.intervalloDifficoltaHard = new Vector2(0.75f, 1);
		controller.telecamera = telecamera;
		controller.fovNormale = telecamera.fieldOfView;
		controller.fovLontano = telecamera.fieldOfView - 10;
		controller.suonoCannone = Suono("cannone");
		controller.suonoColpito = Suono("colpito");
		controller.suoniDanneggiamento = new[] { Suono("danno") };
		controller.ogniQuantiSecondiSpara = 1;
		controller.sogliaAumentoPalleInGioco = 10;
		controller.palleMassimeInGioco = 1;
		controller.palleMassimeInGiocoAlMassimo = 3;
		controller.particella = Oggetto(radice, "Esplosione", Vector3.zero).AddComponent<ParticleSystem>();
		ParticleSystem.MainModule esplosione = controller.particella.main;
		esplosione.duration = 0.5f;
		esplosione.loop = false;
		controller.bocchePalleCannone = new[] { -1.5f, 0, 1.5f }.Select(y => Oggetto(radice, "Bocca", new Vector3(0, y)).transform).ToArray();

		// The walls of the sea: above, below, and behind each ship.
		foreach (float y in new[] { -2.6f, 2.6f })
			Oggetto(radice, "Muro", new Vector3(0, y)).AddComponent<BoxCollider2D>().size = new Vector2(3.4f, 0.2f);
		foreach (float x in new[] { -1.6f, 1.6f })
			Oggetto(radice, "Muro", new Vector3(x, 0)).AddComponent<BoxCollider2D>().size = new Vector2(0.2f, 5.4f);

		controller.naveRossa = NavePirati(radice, controller, "NaveRossa", -1, Color.red);
		controller.naveBlu = NavePirati(radice, controller, "NaveBlu", 1, Color.blue);
		controller.scriptCPU = controller.naveBlu;
		controller.poolPalleCannone = PoolPirati(radice, PallaCannonePirati(radice, controller), controller.palleMassimeInGiocoAlMassimo);

		GameObject partita = Oggetto(radice, "Partita", Vector3.zero);
		Partita scriptPartita = partita.AddComponent<Partita>();
		scriptPartita.durataConta = 2;
		scriptPartita.vite = partita.AddComponent<Vite>();
		scriptPartita.vite.controllerLivello = controller;
		scriptPartita.particelleScudo = new[] { controller.naveRossa, controller.naveBlu }.Select(nave => Oggetto(nave.gameObject, "ParticelleScudo", nave.scudoMesh.position).AddComponent<ParticleSystem>()).ToArray();
		scriptPartita.scudo_nave_1 = ScudoPirati(partita, controller.naveRossa);
		scriptPartita.scudo_nave_2 = ScudoPirati(partita, controller.naveBlu);
		radice.SetActive(true);
	}

	/// <summary>
	/// A ship on the side given (-1 left, 1 right): its circle, its hull, the anchor that the shield
	/// rides on with the limits of the aim (heights 0.1 and 0.9 of the screen), and its side of the
	/// screen to be touched.
	/// </summary>
	static NavePirata NavePirati(GameObject radice, ControllerPirati controller, string nome, float lato, Color colore)
	{
		GameObject oggetto = Oggetto(radice, nome, new Vector3(1.2f * lato, 0));
		oggetto.AddComponent<CircleCollider2D>().radius = 0.5f;
		NavePirata nave = oggetto.AddComponent<NavePirata>();
		nave.controller = controller;
		nave.scafoNave = Oggetto(oggetto, "Scafo", oggetto.transform.position).AddComponent<SpriteRenderer>();
		nave.scafoNave.color = colore;
		nave.coloreScafoColpito = Color.white;
		nave.ancora = Oggetto(oggetto, "Ancora", new Vector3(0.85f * lato, 0)).transform;
		nave.scudo = nave.ancora;
		nave.scudoMesh = Oggetto(nave.ancora.gameObject, "Scudo", nave.ancora.position).transform;
		nave.scudoMesh.gameObject.AddComponent<SpriteRenderer>();
		nave.velocitaLerp = 20;
		nave.suoniScudo = new[] { Suono("scudo") };
		nave.rotazioneMinima = Oggetto(oggetto, "RotazioneMinima", new Vector3(1.2f * lato, 0.1f)).transform;
		nave.rotazioneMassima = Oggetto(oggetto, "RotazioneMassima", new Vector3(1.2f * lato, 0.9f)).transform;
		nave.touchable = oggetto.AddComponent<Touchable>();
		BoxCollider2D areaTocco = Oggetto(oggetto, "Lato", new Vector3(0.7f * lato, 0)).AddComponent<BoxCollider2D>();
		areaTocco.size = new Vector2(1.4f, 5);
		areaTocco.isTrigger = true;
		return nave;
	}

	/// <summary>
	/// The cannonball, as an inactive template: a solid round body that the walls turn back, in a
	/// slightly wider trigger that meets the ships first. A ball goes live (off the layer it is
	/// fired on) the frame after it is fired, as the end of its firing animation would make it.
	/// </summary>
	static GameObject PallaCannonePirati(GameObject radice, ControllerPirati controller)
	{
		GameObject palla = Oggetto(radice, "PallaCannone", Vector3.zero);
		palla.SetActive(false);
		palla.AddComponent<CircleCollider2D>().radius = 0.08f;
		CircleCollider2D bordo = palla.AddComponent<CircleCollider2D>();
		bordo.radius = 0.1f;
		bordo.isTrigger = true;
		Rigidbody2D corpo = palla.AddComponent<Rigidbody2D>();
		corpo.gravityScale = 0;
		palla.AddComponent<SpriteRenderer>().sprite = new Sprite { name = "PallaCannone" };
		palla.AddComponent<TrailRenderer>();
		PallaCannone script = palla.AddComponent<PallaCannone>();
		script.controller = controller;
		script.rigid = corpo;
		script.velocita = 10;
		script.incrementoVelocita = 20;
		script.velocitaMassima = 100;
		script.direzione = new Vector3(-0.8f, 0.6f);
		EventoTrigger inGioco = palla.AddComponent<EventoTrigger>();
		inGioco.onStart = false;
		inGioco.onEnable = true;
		return palla;
	}

	/// <summary>
	/// The balls' pool. Each ball's event goes live on that ball: the engine's copy of a prefab
	/// points its events at the copy, the stand-in's shares the template's, so the pool's copies
	/// get theirs once it has made them.
	/// </summary>
	static PoolSystem PoolPirati(GameObject radice, GameObject prefab, int numeroOggetti)
	{
		PoolSystem pool = Oggetto(radice, "PalleCannone", Vector3.zero).AddComponent<PoolSystem>();
		pool.prefab = prefab;
		pool.container = pool.transform;
		pool.numeroOggetti = numeroOggetti;
		pool.callbackInizializzazione.AddListener(() =>
		{
			foreach (GameObject palla in pool.ArrayPool)
			{
				EventoTrigger inGioco = palla.GetComponent<EventoTrigger>();
				inGioco.evento = new UnityEvent();
				inGioco.evento.AddListener(() => palla.SendMessage("CambiaLayer", "Default"));
			}
		});
		return pool;
	}

	/// <summary>The mark of a ship's shield hit, with the line behind the shield that a ball does not come back from.</summary>
	static Scudo ScudoPirati(GameObject partita, NavePirata nave)
	{
		Scudo scudo = Oggetto(partita, "Scudo" + nave.name, nave.transform.position).AddComponent<Scudo>();
		scudo.nave = nave;
		return scudo;
	}
}

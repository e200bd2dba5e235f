using UnityEngine;
using UnityEngine.UI;

public static partial class ScenaGioco
{
	static readonly bool whackAMole = Registra(nameof(ControllerWhackAMole), -1, CreaWhackAMole);

	/// <summary>
	/// Whack-a-mole: six holes 0.6 round, three in red's half (y -2.5) and three in blue's (y 2.5),
	/// at x -1.8, 0 and 1.8, their colours alternating, each rising at its own pace; the meadow
	/// behind them is one Touchable whose press calls Colpisci. Colpito divides a hole's position
	/// by the screen's height and lowers it by 0.1, so the controller is scaled by the screen's
	/// height and raised by a tenth of it: the holes' centres are where they stand. Each side's
	/// three health icons lie at its end of the screen; the CPU's hand, a virtual touch on the
	/// meadow, is on while the CPU plays.
	/// </summary>
	public static void CreaWhackAMole()
	{
		GameObject radice = Radice(nameof(ControllerWhackAMole));
		Telecamera(radice, 5);
		ControllerWhackAMole controller = Oggetto(radice, "Controller", new Vector3(0, 0.1f * Screen.height)).AddComponent<ControllerWhackAMole>();
		controller.transform.localScale = new Vector3(Screen.height, Screen.height, 1);
		controller.gameObject.AddComponent<AudioSource>();
		controller.punteggioPerVincere = 5;
		controller.differenzaDiPunteggioPerEstremiDifficolta = 3;
		controller.intervalloDifficoltaEasy = new Vector2(0, 0.3f);
		controller.intervalloDifficoltaMedium = new Vector2(0.3f, 0.6f);
		controller.intervalloDifficoltaHard = new Vector2(0.6f, 1);
		controller.raggioBuca = 6;
		controller.intervalloTempoFacile = new Vector2(1, 3);
		controller.intervalloTempoDifficile = new Vector2(0.5f, 1.5f);
		controller.difficoltaMassima = 10;
		controller.difficolta = 1;
		controller.intervalloTempo = controller.intervalloTempoFacile;
		controller.suonoColpito = Suono("colpito");
		controller.suonoTerra = Suono("terra");
		controller.hp = 3;
		controller.toccoTerra = LatoWhackAMole(radice, "ToccoTerra", -4.5f);
		controller.toccoGatto = LatoWhackAMole(radice, "ToccoGatto", 4.5f);

		GameObject prato = Oggetto(radice, "Prato", new Vector3(0, 0, 1));
		BoxCollider2D area = prato.AddComponent<BoxCollider2D>();
		area.size = new Vector2(6, 10);
		area.isTrigger = true;
		prato.AddComponent<SpriteRenderer>();
		Touchable touchable = prato.AddComponent<Touchable>();
		touchable.eventi.onPress.AddListener(controller.Colpisci);

		controller.buche = new BucaTalpa[6];
		for (int i = 0; i < 6; i++)
			controller.buche[i] = BucaWhackAMole(radice, controller, new Vector3(-1.8f + 1.8f * (i % 3), i < 3 ? -2.5f : 2.5f), i % 2 == 0 ? Giocatore.ROSSO : Giocatore.BLU, 0.8f + 0.1f * i);

		// The CPU's hand: a virtual touch of blue's on the meadow, on while the CPU plays.
		GameObject cpu = Oggetto(radice, "CPU", new Vector3(0, 2.5f));
		cpu.SetActive(false);
		controller.toccoCPU = cpu.AddComponent<ToccoVirtuale>();
		controller.toccoCPU.giocatore = Giocatore.BLU;
		controller.toccoCPU.specificaTouchable = true;
		controller.toccoCPU.listaTouchable = new ToccoVirtuale.ListaTouchables { lista = new[] { touchable } };
		controller.controlliGiocatoreCPU = cpu;
		radice.SetActive(true);
	}

	/// <summary>A side's end of the screen with its three health icons, each an Image on its third child.</summary>
	static ToccoWhackAMole LatoWhackAMole(GameObject radice, string nome, float y)
	{
		ToccoWhackAMole lato = Oggetto(radice, nome, new Vector3(0, y)).AddComponent<ToccoWhackAMole>();
		lato.transformHPs = new Transform[3];
		for (int i = 0; i < 3; i++)
		{
			GameObject icona = Oggetto(lato.gameObject, "HP" + i, new Vector3(-0.6f + 0.6f * i, y));
			Oggetto(icona, "Sfondo", icona.transform.position);
			Oggetto(icona, "Bordo", icona.transform.position);
			Oggetto(icona, "Riempimento", icona.transform.position).AddComponent<Image>();
			lato.transformHPs[i] = icona.transform;
		}
		return lato;
	}

	/// <summary>
	/// A hole at that point with its mole of that colour, rising at that speed and sinking at 4:
	/// the mole's body (its collider 0.5 round on layer 9, where Colpito looks), the hole's
	/// sound and its three particle systems.
	/// </summary>
	static BucaTalpa BucaWhackAMole(GameObject radice, ControllerWhackAMole controller, Vector3 posizione, Giocatore colore, float velocitaUscita)
	{
		GameObject oggetto = Oggetto(radice, "Buca" + posizione.x + "_" + posizione.y, posizione);
		oggetto.AddComponent<SpriteRenderer>();
		oggetto.AddComponent<AudioSource>();
		BucaTalpa buca = oggetto.AddComponent<BucaTalpa>();
		buca.controller = controller;
		buca.coloreTalpa = colore;
		buca.velocitaUscita = velocitaUscita;
		buca.velocitaEntrata = 4;
		GameObject mesh = Oggetto(oggetto, "Talpa", posizione);
		mesh.layer = 9;
		mesh.AddComponent<CircleCollider2D>().radius = 0.5f;
		mesh.AddComponent<SpriteRenderer>();
		buca.mesh = mesh.transform;
		buca.particelle = Oggetto(oggetto, "Particelle", posizione).AddComponent<ParticleSystem>();
		buca.particelleRitorno = Oggetto(oggetto, "ParticelleRitorno", posizione).AddComponent<ParticleSystem>();
		buca.particelleColpito = Oggetto(oggetto, "ParticelleColpito", posizione).AddComponent<ParticleSystem>();
		return buca;
	}
}

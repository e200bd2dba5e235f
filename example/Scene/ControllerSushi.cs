using System.Reflection;
using UnityEngine;

public static partial class ScenaGioco
{
	static readonly bool sushi = Registra(nameof(ControllerSushi), -1, CreaSushi);

	/// <summary>
	/// Sushi, seen from above: the plate turns clockwise in the middle, carrying its pieces on a
	/// ring of radius 2.2. The pieces are laid from its left (-2.2, 0), one every 1.6 s, 45 degrees
	/// apart. Blue's chopsticks take from the circle at (0, 2.4), where the pieces come first, and
	/// red's from (0, -2.4); each player's half of the screen pinches their chopsticks.
	/// </summary>
	public static void CreaSushi()
	{
		GameObject radice = Radice(nameof(ControllerSushi));
		Camera telecamera = Telecamera(radice, 5);

		ControllerSushi controller = Oggetto(radice, "Controller", Vector3.zero).AddComponent<ControllerSushi>();
		controller.punteggioPerVincere = 5;
		controller.differenzaDiPunteggioPerEstremiDifficolta = 3;
		controller.intervalloDifficoltaEasy = new Vector2(0.2f, 0.4f);
		controller.intervalloDifficoltaMedium = new Vector2(0.4f, 0.7f);
		controller.intervalloDifficoltaHard = new Vector2(0.7f, 1);
		// 45 degrees for each 1.6 s between pieces, at 60 frames a second.
		controller.velocitaRotazione = -45 / 1.6f / 60;
		controller.numeroPezziInGioco = 8;
		controller.puntiInMenoPerErrore = 1;
		controller.suoniErrore = new[] { Suono("errore") };
		controller.suoniPreso = new[] { Suono("preso") };
		controller.suoniPresoOnigiri = new[] { Suono("presoOnigiri") };
		controller.giocatoreSbagliatoSushi = Suono("giocatoreSbagliato");
		controller.audioClipPezzoGiusto = Suono("pezzoGiusto");
		controller.inNota = Suono("inNota");
		controller.telecamera = telecamera.transform;
		controller.arancioneChiaro = new Color(1, 0.7f, 0.4f);
		controller.bluChiaro = new Color(0.5f, 0.7f, 1);
		controller.cpuBluScuro = new Color(0.1f, 0.2f, 0.6f);
		controller.cpuVerdeScuro = new Color(0.1f, 0.5f, 0.2f);
		controller.coloreMaterialePezzi = new Material { name = "Pezzi" };
		controller.profiloAttivo = new ProfiloSushi { coloreOutlinePezzi = Color.black };

		GameObject piatto = Oggetto(radice, "Piatto", Vector3.zero);
		piatto.AddComponent<SpriteRenderer>();
		Rotazione rotazione = piatto.AddComponent<Rotazione>();
		typeof(Rotazione).GetField("asseRotazione", BindingFlags.Instance | BindingFlags.NonPublic).SetValue(rotazione, Asse.Z);
		rotazione.eventiAnimazione = new EventoAnimazione[0];
		controller.scriptRotazione = rotazione;
		controller.cerchioInMezzo = piatto.transform;
		// The slots the pieces are laid from, all at the plate's left, off it: two more than the
		// pieces, for the harder layouts.
		controller.posizioniInizialiPezzi = new Transform[controller.numeroPezziInGioco + 2];
		for (int i = 0; i < controller.posizioniInizialiPezzi.Length; i++)
			controller.posizioniInizialiPezzi[i] = Oggetto(radice, "PosizioneIniziale" + i, new Vector3(-2.2f, 0)).transform;

		// The prefabs, outside the scene as a prefab is: under an object that stays off, so that
		// their copies start on.
		GameObject prefab = Oggetto(radice, "Prefab", Vector3.zero);
		prefab.SetActive(false);
		controller.prefabSushi = PezzoSushi(prefab, "Sushi");
		controller.prefabSashimi = PezzoSushi(prefab, "Sashimi");
		Sashimi sashimi = controller.prefabSashimi.AddComponent<Sashimi>();
		sashimi.spriteRenderer = controller.prefabSashimi.GetComponent<SushiFacile>().spriteRenderer;
		sashimi.spriteOnigiri = new Sprite { name = "Onigiri" };
		sashimi.percentualeOnigiri = 20;
		controller.morsoArancio = Oggetto(prefab, "MorsoArancio", Vector3.zero);
		controller.morsoArancio.AddComponent<Animator>();
		controller.morsoArancio.AddComponent<SpriteRenderer>();

		controller.aggiungiPunti = Oggetto(radice, "AggiungiPunti", Vector3.zero).AddComponent<AggiungiPunti>();
		controller.aggiungiPunti.testo = Oggetto(controller.aggiungiPunti.gameObject, "Testo", Vector3.zero).AddComponent<TextMesh>();
		controller.aggiungiPunti.testo.gameObject.SetActive(false);
		controller.aggiungiPunti.musica300 = Suono("musica300");
		controller.aggiungiPunti.durata = 1.5f;

		BacchetteSushiScena(radice, controller, Giocatore.ROSSO);
		controller.giocatoreBlu = BacchetteSushiScena(radice, controller, Giocatore.BLU);
		radice.SetActive(true);
	}

	/// <summary>
	/// A piece 0.6 across: its sprite with its outline, and under them the collider the chopsticks
	/// find, on the Sushi layer, three levels below the piece.
	/// </summary>
	static GameObject PezzoSushi(GameObject prefab, string nome)
	{
		GameObject pezzo = Oggetto(prefab, nome, Vector3.zero);
		pezzo.AddComponent<Giocatore_Componente>();
		SushiFacile sushi = pezzo.AddComponent<SushiFacile>();
		sushi.untouchable = true;
		sushi.velocitaTrasporto = 0.5f;
		sushi.nota = Suono("nota");
		sushi.spriteRenderer = Oggetto(pezzo, "Corpo", Vector3.zero).AddComponent<SpriteRenderer>();
		sushi.contorno = Oggetto(sushi.spriteRenderer.gameObject, "Contorno", Vector3.zero).AddComponent<SpriteRenderer>();
		GameObject presa = Oggetto(sushi.contorno.gameObject, "Presa", Vector3.zero);
		presa.layer = LayerMask.NameToLayer("Sushi");
		presa.AddComponent<CircleCollider2D>().radius = 0.3f;
		return pezzo;
	}

	/// <summary>
	/// A player's chopsticks beyond the plate on their side, taking from a circle of radius 0.4 centred
	/// 2.4 from the middle, and their half of the screen (a box, so that it is not in the circle) to pinch.
	/// </summary>
	static BacchetteSushi BacchetteSushiScena(GameObject radice, ControllerSushi controller, Giocatore giocatore)
	{
		float verso = giocatore == Giocatore.ROSSO ? -1 : 1;
		GameObject oggetto = Oggetto(radice, "Bacchette" + giocatore, new Vector3(0, 3.6f * verso));
		BacchetteSushi bacchette = oggetto.AddComponent<BacchetteSushi>();
		bacchette.controller = controller;
		bacchette.giocatore = giocatore;
		bacchette.velocitaRaccolta = 0.1f;
		bacchette.velocitaRitorno = 0.2f;
		bacchette.tempoPortareAllaBocca = 0.3f;
		bacchette.curvaAnimazioneDanno = AnimationCurve.Linear(0, 0, 1, 1);
		bacchette.coloreSfondo = Color.white;
		bacchette.coloreVisualizzazioneDanno = Color.red;
		bacchette.layerMaskSushi = LayerMask.GetMask("Sushi");
		bacchette.visualizzazioneDanno = Oggetto(oggetto, "Danno", oggetto.transform.position).AddComponent<SpriteRenderer>();
		bacchette.etichettaColorataSX = Oggetto(oggetto, "EtichettaSX", oggetto.transform.position + new Vector3(-0.6f, 0)).AddComponent<SpriteRenderer>();
		bacchette.etichettaColorataDX = Oggetto(oggetto, "EtichettaDX", oggetto.transform.position + new Vector3(0.6f, 0)).AddComponent<SpriteRenderer>();
		bacchette.bacchettaDestra = Oggetto(oggetto, "BacchettaDestra", oggetto.transform.position + new Vector3(0.6f, -0.6f * verso)).transform;
		bacchette.bacchettaSinistra = Oggetto(oggetto, "BacchettaSinistra", oggetto.transform.position + new Vector3(-0.6f, -0.6f * verso)).transform;
		bacchette.bacchettaDestra.gameObject.AddComponent<SpriteRenderer>();
		bacchette.bacchettaSinistra.gameObject.AddComponent<SpriteRenderer>();
		bacchette.posizioneDestraDaRaggiungere = Oggetto(oggetto, "DestraChiusa", oggetto.transform.position + new Vector3(0.1f, -0.6f * verso)).transform;
		bacchette.posizioneSinistraDaRaggiungere = Oggetto(oggetto, "SinistraChiusa", oggetto.transform.position + new Vector3(-0.1f, -0.6f * verso)).transform;
		bacchette.posizioneSushi = Oggetto(oggetto, "PosizioneSushi", new Vector3(0, 2.4f * verso)).transform;
		bacchette.raggioCerchioSushi = 0.4f;
		bacchette.bocca = Oggetto(oggetto, "Bocca", oggetto.transform.position + new Vector3(0, 0.8f * verso)).transform;

		GameObject area = Oggetto(radice, "Tocco" + giocatore, new Vector3(0, 2.5f * verso));
		area.AddComponent<BoxCollider>().size = new Vector3(6, 5, 1);
		bacchette.triggerTouchable = area.AddComponent<Touchable>();
		return bacchette;
	}
}

using Scacchi;
using UnityEngine;

public static partial class ScenaGioco
{
	static readonly bool scacchi = Registra(nameof(ControllerScacchi), -1, CreaScacchi);

	/// <summary>
	/// Chess: the 8×8 board with square (x, y) at the point (x, y) (red's rows at the bottom), under
	/// its theme, the camera (the controller centres it on the board), and one collider over the whole
	/// board on the controller, whose Touchable hands it the taps and the drags. It is a 3D collider,
	/// so the controller's own 2D raycast meets only the pieces and the highlighted squares, which have
	/// 2D colliders tagged for it. The pieces and the highlights come from the controller's pools; a
	/// message panel announces the winner.
	/// </summary>
	public static void CreaScacchi()
	{
		GameObject radice = Radice(nameof(ControllerScacchi));
		Camera telecamera = Telecamera(radice, 8);

		GameObject tema = Oggetto(radice, "TemaScacchi", Vector3.zero);
		tema.AddComponent<TemaMaster>().tema = TemaMaster.TemaLivello.Scacchi;
		GameObject sfondo = Oggetto(tema, "Scacchiera", new Vector3(3.5f, 3.5f, 1));
		sfondo.AddComponent<SpriteRenderer>();
		sfondo.AddComponent<CambioColore>();

		GameObject messaggi = Oggetto(radice, "Messaggi", Vector3.zero);
		MessageManager messageManager = messaggi.AddComponent<MessageManager>();
		messageManager.durata = 0.5f;
		messageManager.pannello = Oggetto(messaggi, "Messaggio", new Vector3(3.5f, 3.5f, -1));
		messageManager.pannello.AddComponent<TextMesh>();
		messageManager.pannello.SetActive(false);

		GameObject oggetto = Oggetto(radice, "Controller", new Vector3(3.5f, 3.5f));
		oggetto.AddComponent<BoxCollider>().size = new Vector3(8, 8, 0.1f);
		Touchable touchable = oggetto.AddComponent<Touchable>();
		ControllerScacchi controller = oggetto.AddComponent<ControllerScacchi>();
		touchable.eventi.onDrag.AddListener(controller.OnBeginDrag);
		touchable.eventi.onRelease.AddListener(controller.OnEndDrag);
		controller.telecamera = telecamera;
		controller.differenzaDiPunteggioPerEstremiDifficolta = 1;
		controller.intervalloDifficoltaEasy = new Vector2(0, 0.3f);
		controller.intervalloDifficoltaMedium = new Vector2(0.5f, 0.7f);
		controller.intervalloDifficoltaHard = new Vector2(0.9f, 1);
		controller.suonoMangiato = Suono("mangiato");
		controller.suonoMosso = new[] { Suono("mosso") };
		controller.suonoSelezionato = Suono("selezionato");
		controller.suonoPromosso = Suono("promosso");
		controller.audioTremolo = oggetto.AddComponent<AudioSource>();
		controller.audioTremolo.clip = Suono("tremolo");

		// Eight sprites a side, red's first, in the order of the kinds (pawn, rook, knight, bishop,
		// queen, king), then a spare and the queen a pawn becomes, seven slots after the pawn.
		string[] tipi = { "Pedone", "Torre", "Cavallo", "Alfiere", "Regina", "Re", "Riserva", "ReginaPromossa" };
		controller.spritePezzi = new Sprite[16];
		for (int i = 0; i < controller.spritePezzi.Length; i++)
			controller.spritePezzi[i] = new Sprite { name = tipi[i % 8] + (i < 8 ? "Rosso" : "Blu") };

		GameObject prefabPezzo = PrefabScacchi(radice, "Pezzo", "PezzoScacchi");
		PezzoScacchi pezzo = prefabPezzo.AddComponent<PezzoScacchi>();
		pezzo.spriteRenderer = Oggetto(prefabPezzo, "Sprite", Vector3.zero).AddComponent<SpriteRenderer>();
		pezzo.spriteRendererOmbra = Oggetto(prefabPezzo, "Ombra", Vector3.zero).AddComponent<SpriteRenderer>();
		prefabPezzo.AddComponent<Animazione>().durata = 0.05f;
		controller.poolPezzi = Pool(oggetto, "Pezzi", prefabPezzo, 0);

		GameObject prefabEvidenziatore = PrefabScacchi(radice, "Evidenziatore", "ScacchiCasella");
		prefabEvidenziatore.AddComponent<SpriteRenderer>();
		prefabEvidenziatore.AddComponent<ScriptItem>();
		prefabEvidenziatore.AddComponent<Animazione>().durata = 0.05f;
		controller.poolEvidenziatori = Pool(oggetto, "Evidenziatori", prefabEvidenziatore, 0);
		radice.SetActive(true);
	}

	/// <summary>An inactive template with the tag and the one-square 2D collider the controller's taps look for.</summary>
	static GameObject PrefabScacchi(GameObject padre, string nome, string tag)
	{
		GameObject oggetto = Oggetto(padre, nome, Vector3.zero);
		oggetto.tag = tag;
		oggetto.AddComponent<BoxCollider2D>().size = Vector2.one;
		oggetto.SetActive(false);
		return oggetto;
	}
}

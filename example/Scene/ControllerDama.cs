using UnityEngine;

public static partial class ScenaGioco
{
	static readonly bool dama = Registra(nameof(Dama.ControllerDama), GameInformation.DamaItaliana_SceneID, CreaDama);

	/// <summary>
	/// Checkers: the 8×8 board with its squares one unit apart, square (x, y) at the point (x, y)
	/// (red's rows at the bottom), the camera on its middle, and one collider over the whole board
	/// on the controller, whose Touchable hands it the taps. The pieces and the highlight markers
	/// come from the controller's pools.
	/// </summary>
	public static void CreaDama()
	{
		GameObject radice = Radice(nameof(Dama.ControllerDama));
		Camera telecamera = Telecamera(radice, 8);
		telecamera.transform.position = new Vector3(3.5f, 3.5f, -10);
		Oggetto(radice, "Scacchiera", new Vector3(3.5f, 3.5f, 1)).AddComponent<SpriteRenderer>();

		GameObject oggetto = Oggetto(radice, "Controller", new Vector3(3.5f, 3.5f));
		oggetto.AddComponent<BoxCollider2D>().size = new Vector2(8, 8);
		oggetto.AddComponent<Touchable>();
		Dama.ControllerDama controller = oggetto.AddComponent<Dama.ControllerDama>();
		controller.telecamera = telecamera;
		controller.differenzaDiPunteggioPerEstremiDifficolta = 1;
		controller.intervalloDifficoltaEasy = new Vector2(0, 0.3f);
		controller.intervalloDifficoltaMedium = new Vector2(0.5f, 0.7f);
		controller.intervalloDifficoltaHard = new Vector2(0.9f, 1);
		controller.suonoMangiato = Suono("mangiato");
		controller.suonoMosso = new[] { Suono("mosso") };
		controller.suonoSelezionato = Suono("selezionato");
		controller.suonoPromosso = Suono("promosso");

		GameObject prefabPezzo = PrefabDama(radice, "Pezzo");
		PezzoDama pezzo = prefabPezzo.AddComponent<PezzoDama>();
		pezzo.sprite = prefabPezzo.GetComponent<SpriteRenderer>();
		pezzo.coloreRosso = Color.red;
		pezzo.coloreBlu = Color.blue;
		pezzo.corona = PrefabDama(prefabPezzo, "Corona");
		pezzo.selettore = PrefabDama(prefabPezzo, "Selettore");
		controller.poolPezzi = Pool(radice, "Pezzi", prefabPezzo, 0);
		controller.poolEvidenziatori = Pool(radice, "Evidenziatori", PrefabDama(radice, "Evidenziatore"), 0);
		radice.SetActive(true);
	}

	/// <summary>An inactive object with a blank sprite: a prefab, or a part of one shown when needed.</summary>
	static GameObject PrefabDama(GameObject padre, string nome)
	{
		GameObject oggetto = Oggetto(padre, nome, Vector3.zero);
		oggetto.AddComponent<SpriteRenderer>();
		oggetto.SetActive(false);
		return oggetto;
	}
}

using UnityEngine;

public static partial class ScenaGioco
{
	static readonly bool tris = Registra(nameof(ControllerTris), GameInformation.Tris_SceneID, CreaTris);
	static readonly bool ticTacToe = Registra(nameof(ControllerTris) + "_TicTacToe", GameInformation.TicTacToe_SceneID, CreaTris);

	/// <summary>The eight lines of three cells, by cell number: the rows, the columns, the two diagonals.</summary>
	static readonly int[][] righeTris =
	{
		new[] { 0, 1, 2 }, new[] { 3, 4, 5 }, new[] { 6, 7, 8 },
		new[] { 0, 3, 6 }, new[] { 1, 4, 7 }, new[] { 2, 5, 8 },
		new[] { 0, 4, 8 }, new[] { 2, 4, 6 }
	};

	/// <summary>
	/// Tic-tac-toe: the 3×3 grid on the middle of the screen, cell n (0 to 8, left to right from the
	/// top row) at the point ((n % 3 - 1) * 1.6, (1 - n / 3) * 1.6), each with a collider, a
	/// Touchable and its TrisTrigger; a white line over each line of three; the X and O marks
	/// as inactive templates of two pools.
	/// </summary>
	public static void CreaTris()
	{
		GameObject radice = Radice(nameof(ControllerTris));
		Telecamera(radice, 5);
		ControllerTris controller = Oggetto(radice, "Controller", Vector3.zero).AddComponent<ControllerTris>();
		controller.punteggioPerVincere = 3;
		controller.differenzaDiPunteggioPerEstremiDifficolta = 2;
		controller.intervalloDifficoltaEasy = new Vector2(0.2f, 0.5f);
		controller.intervalloDifficoltaMedium = new Vector2(0.5f, 0.8f);
		controller.intervalloDifficoltaHard = new Vector2(1, 1);
		controller.tempoAttesa = 0.5f;
		controller.suonoSegno = Suono("segno");
		controller.suonoRigaBianca = Suono("rigaBianca");
		controller.trisTransform = Oggetto(radice, "Griglia", new Vector3(0, 0, 1)).transform;
		controller.trisTransform.gameObject.AddComponent<SpriteRenderer>();
		Transform containerSegni = Oggetto(radice, "Segni", Vector3.zero).transform;

		controller.griglia = new ControllerTris.Cella[9];
		controller.posizioniGriglia = new Transform[9];
		for (int n = 0; n < 9; n++)
		{
			GameObject cella = Oggetto(radice, "Cella" + n, new Vector3((n % 3 - 1) * 1.6f, (1 - n / 3) * 1.6f));
			cella.AddComponent<BoxCollider2D>().size = new Vector2(1.5f, 1.5f);
			cella.AddComponent<Touchable>();
			TrisTrigger trigger = cella.AddComponent<TrisTrigger>();
			trigger.controllerLivello = controller;
			trigger.numeroCella = n;
			controller.posizioniGriglia[n] = cella.transform;
			controller.griglia[n] = new ControllerTris.Cella { indiceCella = n };
		}

		controller.tripletteDaControllare = new ControllerTris.Tripletta[righeTris.Length];
		controller.righeBianche = new GameObject[righeTris.Length];
		for (int i = 0; i < righeTris.Length; i++)
		{
			controller.tripletteDaControllare[i] = new ControllerTris.Tripletta { indice = i, celle = System.Array.ConvertAll(righeTris[i], n => new ControllerTris.Cella { indiceCella = n }) };
			GameObject riga = Oggetto(radice, "RigaBianca" + i, controller.posizioniGriglia[righeTris[i][1]].position);
			riga.AddComponent<SpriteRenderer>();
			controller.righeBianche[i] = riga;
		}

		controller.pool_X = PoolTris(radice, containerSegni, "X");
		controller.pool_O = PoolTris(radice, containerSegni, "O");
		radice.SetActive(true);
	}

	/// <summary>A pool of marks put under the container, which starts empty and copies its inactive template when it has none free.</summary>
	static PoolSystem PoolTris(GameObject radice, Transform container, string segno)
	{
		GameObject prefab = Oggetto(radice, "Segno" + segno, Vector3.zero);
		prefab.AddComponent<SpriteRenderer>();
		prefab.SetActive(false);
		PoolSystem pool = Oggetto(radice, "Pool" + segno, Vector3.zero).AddComponent<PoolSystem>();
		pool.prefab = prefab;
		pool.container = container;
		pool.canExpand = true;
		return pool;
	}
}

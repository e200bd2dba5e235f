using UnityEngine;

public static partial class ScenaGioco
{
	static readonly bool spade = Registra(nameof(ControllerSpade), -1, CreaSpade);

	/// <summary>
	/// Swords: red's sword rests at (0, -5) and blue's at (0, 5) (local points of the swords'
	/// container, where CreaSpada puts them), between them the moving objects in their lanes
	/// across the field, x from -3.5 to 3.5: target A at y 2 going right, target B at y -2 going
	/// left, the timer bonus at y 0.6 and the turn bonus at y -0.6; the timer sprite's slots at
	/// (3, 0) for red and (-3, 0) for blue. The controller carries the Touchable the CPU's touch
	/// keeps on; the CPU takes its sword at (0, 5) and holds it at y 4 between x -2.5 and 2.5.
	/// </summary>
	public static void CreaSpade()
	{
		GameObject radice = Radice(nameof(ControllerSpade));
		Camera telecamera = Telecamera(radice, 7);
		GameObject oggettoController = Oggetto(radice, "Controller", Vector3.zero);
		Touchable touchableController = oggettoController.AddComponent<Touchable>();
		ControllerSpade controller = oggettoController.AddComponent<ControllerSpade>();
		controller.punteggioPerVincere = 5;
		controller.differenzaDiPunteggioPerEstremiDifficolta = 3;
		controller.intervalloDifficoltaEasy = new Vector2(0.2f, 0.4f);
		controller.intervalloDifficoltaMedium = new Vector2(0.4f, 0.7f);
		controller.intervalloDifficoltaHard = new Vector2(0.7f, 1);
		controller.intervalloSogliaPrimaDiLanciareCPUEasy = new Vector2(2, 3);
		controller.intervalloSogliaPrimaDiLanciareCPUMedium = new Vector2(1.2f, 2);
		controller.intervalloSogliaPrimaDiLanciareCPUHard = new Vector2(0.6f, 1.2f);
		controller.containerSpade = Oggetto(radice, "ContainerSpade", Vector3.zero);
		controller.telecamera = telecamera.gameObject;
		controller.suoniSwish = new[] { Suono("swish") };
		controller.suoniClang = new[] { Suono("clang") };
		controller.suonoBersaglio = Suono("bersaglio");
		controller.audioOggettoBonus = Suono("bonus");
		controller.durataTimer = 3;
		controller.giocatore1Script = Oggetto(radice, "Giocatore1", Vector3.zero).AddComponent<GiocatoreSpade>();
		controller.giocatore1Script.giocatore = Giocatore.ROSSO;
		controller.giocatore2Script = Oggetto(radice, "Giocatore2", Vector3.zero).AddComponent<GiocatoreSpade>();
		controller.giocatore2Script.giocatore = Giocatore.BLU;

		controller.posizioneInizialeTimerSprites = 3;
		controller.offsetTimerSprites = 6;
		controller.spriteTimer = Oggetto(radice, "Timer", new Vector3(3, 0));
		controller.spriteTimer.AddComponent<SpriteRenderer>();
		controller.spriteTimer.AddComponent<BoxCollider2D>().isTrigger = true;
		controller.spriteTimer.AddComponent<AudioSource>();
		controller.spriteTimer.SetActive(false);

		// The prefabs sit under an inactive holder, so their copies come out active.
		GameObject prefabs = Oggetto(radice, "Prefabs", Vector3.zero);
		prefabs.SetActive(false);
		controller.prefabSpadaRossa = SpadaSpade(prefabs, Giocatore.ROSSO);
		controller.prefabSpadaBlu = SpadaSpade(prefabs, Giocatore.BLU);

		Transform bersaglioA = OggettoSpade(radice, "BersaglioA", 2, 1.5f, global::Oggetto.Tipo.Bersaglio);
		Transform bersaglioB = OggettoSpade(radice, "BersaglioB", -2, -1.5f, global::Oggetto.Tipo.Bersaglio);
		OggettoSpade(radice, "AiutoTimer", 0.6f, 2.5f, global::Oggetto.Tipo.AiutoTimer);
		OggettoSpade(radice, "CambioTurno", -0.6f, -2.5f, global::Oggetto.Tipo.CambioTurno);

		GameObject cpu = Oggetto(radice, "CPU", Vector3.zero);
		controller.controlliGiocatoreCPU = cpu;
		CPU_Spada scriptCPU = cpu.AddComponent<CPU_Spada>();
		scriptCPU.controllerSpade = controller;
		scriptCPU.velocitaLerp = 4;
		scriptCPU.posizioneStartSpada = Oggetto(radice, "StartSpadaCPU", new Vector3(0, 5)).transform;
		scriptCPU.posizioneDiMezzo = Oggetto(radice, "MezzoSpadaCPU", new Vector3(0, 4)).transform;
		scriptCPU.posizioneSinistra = Oggetto(radice, "SinistraSpadaCPU", new Vector3(-2.5f, 4)).transform;
		scriptCPU.posizioneDestra = Oggetto(radice, "DestraSpadaCPU", new Vector3(2.5f, 4)).transform;
		scriptCPU.bersaglioA = bersaglioA;
		scriptCPU.bersaglioB = bersaglioB;
		scriptCPU.toccoVirtuale = Oggetto(cpu, "ToccoCPU", new Vector3(0, 5)).AddComponent<ToccoVirtuale>();
		scriptCPU.toccoVirtuale.specificaTouchable = true;
		scriptCPU.toccoVirtuale.listaTouchable = new ToccoVirtuale.ListaTouchables { lista = new[] { touchableController } };
		controller.scriptCPU = scriptCPU;
		radice.SetActive(true);
	}

	/// <summary>
	/// A sword, its tip towards the other side: its grab area (a trigger with its Touchable) on a
	/// body without gravity, the mesh with the whole blade and the hilt, the blade's collider (off
	/// until it is thrown), the point straight ahead the CPU throws at, and the broken blade's three
	/// pieces, hidden with their container until it breaks.
	/// </summary>
	static GameObject SpadaSpade(GameObject padre, Giocatore giocatore)
	{
		float verso = giocatore == Giocatore.ROSSO ? 1 : -1;
		GameObject oggetto = Oggetto(padre, "Spada" + giocatore, Vector3.zero);
		BoxCollider2D presa = oggetto.AddComponent<BoxCollider2D>();
		presa.size = new Vector2(0.8f, 1.6f);
		presa.isTrigger = true;
		oggetto.AddComponent<Rigidbody2D>().gravityScale = 0;
		oggetto.AddComponent<Touchable>();
		Spada spada = oggetto.AddComponent<Spada>();
		spada.velocitaLerpMovimento = 0.1f;
		spada.modificatoreInclinazione = 1;
		spada.velocitaLancio = 15;
		spada.coloreRosso = Color.red;
		spada.coloreBlu = Color.blue;
		SpriteRenderer spriteMesh = ParteSpade(oggetto, "Mesh", 0);
		spriteMesh.material = new Material();
		spada.mesh = spriteMesh.transform;
		spada.spriteRendererLamaIntera = ParteSpade(spada.mesh.gameObject, "LamaIntera", 0.3f * verso);
		spada.spriteRendererElsa = ParteSpade(spada.mesh.gameObject, "Elsa", -0.6f * verso);
		spada.direzioneDritto = Oggetto(oggetto, "DirezioneDritto", new Vector3(0, verso)).transform;

		GameObject lama = Oggetto(oggetto, "Lama", new Vector3(0, 0.3f * verso));
		spada.colliderLama = lama.AddComponent<BoxCollider2D>();
		spada.colliderLama.size = new Vector2(0.3f, 1.2f);
		spada.colliderLama.isTrigger = true;
		spada.colliderLama.enabled = false;
		lama.AddComponent<ColliderMeshSpada>().spada = spada;

		spada.containerLamaSpezzata = Oggetto(oggetto, "LamaSpezzata", Vector3.zero);
		spada.animazioneSpadaRotta = spada.containerLamaSpezzata.AddComponent<Animation>();
		spada.pezziLamaSpezzata = new GameObject[3];
		for (int i = 0; i < 3; i++)
		{
			spada.pezziLamaSpezzata[i] = ParteSpade(spada.containerLamaSpezzata, "Pezzo" + i, (0.4f * i - 0.1f) * verso).gameObject;
			spada.pezziLamaSpezzata[i].AddComponent<Rigidbody2D>();
		}
		spada.containerLamaSpezzata.SetActive(false);
		return oggetto;
	}

	/// <summary>A part of a sword with a blank sprite, at that height on it.</summary>
	static SpriteRenderer ParteSpade(GameObject padre, string nome, float y)
	{
		GameObject parte = new GameObject(nome);
		parte.transform.SetParent(padre.transform, false);
		parte.transform.localPosition = new Vector3(0, y);
		return parte.AddComponent<SpriteRenderer>();
	}

	/// <summary>
	/// A moving object in its lane at that height, from the left edge going right (or the right
	/// one going left): a trigger on a kinematic body that falls once struck.
	/// </summary>
	static Transform OggettoSpade(GameObject radice, string nome, float y, float velocita, global::Oggetto.Tipo tipo)
	{
		GameObject oggetto = Oggetto(radice, nome, new Vector3(-3.5f * Mathf.Sign(velocita), y));
		oggetto.AddComponent<SpriteRenderer>();
		oggetto.AddComponent<BoxCollider2D>().isTrigger = true;
		oggetto.AddComponent<Rigidbody2D>().isKinematic = true;
		SpostaSprite sposta = oggetto.AddComponent<SpostaSprite>();
		sposta.oggetto = new global::Oggetto { tipo = tipo };
		sposta.velocita = velocita;
		sposta.limiteX = 3.5f;
		sposta.limiteY = -9;
		return oggetto.transform;
	}
}

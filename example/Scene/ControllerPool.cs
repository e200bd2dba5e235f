using UnityEngine;
using UnityEngine.UI;

public static partial class ScenaGioco
{
	static readonly bool pool = Registra(nameof(ControllerPool), -1, CreaPool);

	/// <summary>
	/// Pool: a table 9 wide and 18 long inside its cushions, with a pocket at each corner and in the
	/// middle of each long side, the white ball on its spot at (0, -4.5) (red plays from the
	/// bottom), and the black with seven red and seven blue balls racked from (0, 4) up. The balls
	/// are unit circles scaled 1.13, as the controller's aim counts them; a trigger around the white
	/// ball takes the finger that drags back from it and hands it to the controller. The CPU plays
	/// the blue balls, for the top right pocket.
	/// </summary>
	public static void CreaPool()
	{
		GameObject radice = Radice(nameof(ControllerPool));
		Camera telecamera = Telecamera(radice, 10);
		Oggetto(radice, "Tavolo", new Vector3(0, 0, 1)).AddComponent<SpriteRenderer>();
		int strato = LayerMask.NameToLayer("IgnoraOstacoliLineCast"), ignora = LayerMask.NameToLayer("Ignore Raycast");

		ControllerPool controller = Oggetto(radice, "Controller", Vector3.zero).AddComponent<ControllerPool>();
		controller.telecamera = telecamera;
		controller.punteggioPerVincere = 7;
		controller.differenzaDiPunteggioPerEstremiDifficolta = 3;
		controller.intervalloDifficoltaEasy = new Vector2(0.3f, 0.5f);
		controller.intervalloDifficoltaMedium = new Vector2(0.5f, 0.75f);
		controller.intervalloDifficoltaHard = new Vector2(0.75f, 1);
		controller.suonoPallaInBuca = Suono("pallaInBuca");
		controller.fischio = Oggetto(radice, "Fischio", Vector3.zero).AddComponent<AudioSource>();
		controller.fischio.clip = Suono("fischio");
		controller.sogliaFermo = 0.02f;
		controller.potenzaMassima = 12;
		controller.potenzaLancio = 12;
		controller.delay = 1;
		controller.isFermo = true;
		controller.layerMaskTraiettoria = LayerMask.GetMask("Default", "IgnoraOstacoliLineCast");
		controller.posizioneBiancaIniziale = Oggetto(radice, "PosizioneBiancaIniziale", new Vector3(0, -4.5f)).transform;
		controller.containerPalline = Oggetto(radice, "ContainerPalline", new Vector3(0, 4)).transform;
		controller.pallaDavanti = Oggetto(radice, "PallaDavanti", new Vector3(-5, -9.7f));
		controller.spritePallaDavanti = controller.pallaDavanti.AddComponent<SpriteRenderer>();
		controller.pallaDaCambiareDietro = Oggetto(radice, "PallaDaCambiareDietro", new Vector3(-5, -9.7f));
		controller.pallaDaCambiareDietro.SetActive(false);
		controller.freccia = LineaPool(radice, "Freccia");
		controller.traiettoria = LineaPool(radice, "Traiettoria");

		// The cushions, thick enough that no fast ball crosses one in a step, with a gap at each
		// pocket, and the pockets' triggers in the gaps.
		var sponda = new PhysicsMaterial2D { bounciness = 0.8f };
		foreach (float y in new[] { -9.75f, 9.75f })
			SpondaPool(radice, new Vector2(0, y), new Vector2(7.2f, 1.5f), sponda);
		foreach (float x in new[] { -5.25f, 5.25f })
			foreach (float y in new[] { -4.4f, 4.4f })
				SpondaPool(radice, new Vector2(x, y), new Vector2(1.5f, 7.4f), sponda);
		var buche = new Transform[6];
		for (int i = 0; i < 6; i++)
		{
			Vector2 punto = i < 4 ? new Vector2(i % 2 == 0 ? -4.65f : 4.65f, i < 2 ? -9.15f : 9.15f) : new Vector2(i == 4 ? -4.95f : 4.95f, 0);
			GameObject buca = Oggetto(radice, "Buca" + i, punto);
			buca.layer = ignora;
			CircleCollider2D trigger = buca.AddComponent<CircleCollider2D>();
			trigger.radius = 0.6f;
			trigger.isTrigger = true;
			buca.AddComponent<BucaBiliardo>().controllerPool = controller;
			buche[i] = buca.transform;
		}
		controller.sceltaBuca = buche[3];

		// The balls: the white on its spot, the rest racked in five rows, the black in the middle.
		var palla = new PhysicsMaterial2D { bounciness = 0.9f };
		Rigidbody2D bianca = PallaPool(radice, "PallaBianca", TipoPallaBiliardo.Bianca, controller.posizioneBiancaIniziale.position, palla);
		PallaBiliardoBianca scriptBianca = bianca.gameObject.AddComponent<PallaBiliardoBianca>();
		scriptBianca.myRigidbody = bianca;
		scriptBianca.sogliaVelocita = 0.5f;
		scriptBianca.controllerLivello = controller;
		controller.pallaBianca = bianca.transform;
		controller.pallaBiancaRigidbody = bianca;

		GameObject areaBianca = Oggetto(bianca.gameObject, "TriggerPallaBianca", bianca.position);
		areaBianca.layer = ignora;
		CircleCollider2D area = areaBianca.AddComponent<CircleCollider2D>();
		area.isTrigger = true;
		Touchable touchable = areaBianca.AddComponent<Touchable>();
		touchable.eventi.onDrag.AddListener(controller.OnDrag);
		touchable.eventi.onKeep.AddListener(controller.OnKeep);
		touchable.eventi.onRelease.AddListener(controller.OnRelease);

		var palle = new System.Collections.Generic.List<Rigidbody2D>();
		var palleBlu = new System.Collections.Generic.List<Rigidbody2D>();
		int colorate = 0;
		for (int fila = 0; fila < 5; fila++)
			for (int i = 0; i <= fila; i++)
			{
				Vector2 punto = new Vector2((i - fila / 2f) * 1.14f, 4 + fila * 0.99f);
				bool nera = fila == 2 && i == 1;
				TipoPallaBiliardo tipo = nera ? TipoPallaBiliardo.Nera : colorate++ % 2 == 0 ? TipoPallaBiliardo.Rossa : TipoPallaBiliardo.Blu;
				Rigidbody2D corpo = PallaPool(radice, "Palla" + tipo + palle.Count, tipo, punto, palla);
				corpo.gameObject.layer = strato;
				palle.Add(corpo);
				if (tipo == TipoPallaBiliardo.Blu)
					palleBlu.Add(corpo);
				if (nera)
				{
					PallaOtto otto = corpo.gameObject.AddComponent<PallaOtto>();
					otto.myRigidbody = corpo;
					otto.scritta = Oggetto(corpo.gameObject, "Scritta", corpo.position).transform;
					otto.scritta.gameObject.AddComponent<SpriteRenderer>();
					controller.pallaNera = corpo.transform;
				}
			}
		controller.listaPalle = palle.ToArray();
		controller.listaPalleBlu = palleBlu.ToArray();

		// The screen over the table: the power slider, the turn banner and the end panels.
		ScriptUI ui = Oggetto(radice, "ScriptUI", Vector3.zero).AddComponent<ScriptUI>();
		ui.controllerLivello = controller;
		ui.caricaSlider = Oggetto(ui.gameObject, "CaricaSlider", new Vector3(4.2f, -9.7f)).AddComponent<Slider>();
		ui.cambioTurno = Oggetto(ui.gameObject, "CambioTurno", Vector3.zero).AddComponent<Timeline>();
		ui.cambioTurno.gameObject.AddComponent<SpriteRenderer>();
		ui.cambioTurno.gameObject.SetActive(false);
		ui.pannelloVinto = Oggetto(ui.gameObject, "PannelloVinto", Vector3.zero);
		ui.pannelloVinto.AddComponent<SpriteRenderer>();
		ui.pannelloVinto.SetActive(false);
		ui.controllerLivelloUI = Oggetto(ui.gameObject, "ControllerLivelloUI", Vector3.zero).AddComponent<ControllerLivelloUI>();
		ui.controllerLivelloUI.pannelloLivelloCompletato = Oggetto(ui.controllerLivelloUI.gameObject, "PannelloLivelloCompletato", Vector3.zero);
		ui.controllerLivelloUI.pannelloLivelloCompletato.SetActive(false);
		radice.SetActive(true);
	}

	static LineRenderer LineaPool(GameObject radice, string nome)
	{
		LineRenderer linea = Oggetto(radice, nome, Vector3.zero).AddComponent<LineRenderer>();
		linea.positionCount = 2;
		linea.enabled = false;
		return linea;
	}

	static void SpondaPool(GameObject radice, Vector2 centro, Vector2 dimensione, PhysicsMaterial2D materiale)
	{
		BoxCollider2D sponda = Oggetto(radice, "Sponda", centro).AddComponent<BoxCollider2D>();
		sponda.size = dimensione;
		sponda.sharedMaterial = materiale;
	}

	/// <summary>
	/// A ball of that colour: a blank sprite scaled 1.13 with its circle, body and colour tag. The
	/// mass keeps the speeds of the controller's impulses (its power squared, the CPU's 13 squared)
	/// within the table.
	/// </summary>
	static Rigidbody2D PallaPool(GameObject radice, string nome, TipoPallaBiliardo tipo, Vector2 punto, PhysicsMaterial2D materiale)
	{
		GameObject oggetto = Oggetto(radice, nome, punto);
		oggetto.transform.localScale = new Vector3(1.13f, 1.13f, 1.13f);
		oggetto.AddComponent<SpriteRenderer>();
		oggetto.AddComponent<CircleCollider2D>().sharedMaterial = materiale;
		Rigidbody2D corpo = oggetto.AddComponent<Rigidbody2D>();
		corpo.gravityScale = 0;
		corpo.mass = 3;
		corpo.drag = 1.5f;
		PallaBilliardo pallaBilliardo = oggetto.AddComponent<PallaBilliardo>();
		pallaBilliardo.tipo = tipo;
		pallaBilliardo.tween = Oggetto(oggetto, "Tween", punto);
		pallaBilliardo.tween.SetActive(false);
		return corpo;
	}
}

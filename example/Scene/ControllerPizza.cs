using UnityEngine;

public static partial class ScenaGioco
{
	static readonly bool pizza = Registra(nameof(ControllerPizza), -1, CreaPizza);

	/// <summary>
	/// Pizza, under a camera 16 high: red's pizza at (0, -4.6) and blue's at (0, 4.6), turned to
	/// face blue, each 2 round, with four places for ingredients 0.8 from its centre along both
	/// axes, its bell at (-3.4, -2.2) for red and (3.4, 2.2) for blue. The ingredients' tray
	/// crosses the middle: six containers in a row at y 0, x -3.75 to 3.75 (tomato, mozzarella,
	/// mushroom, anchovy, basil, salami), each 0.7 round, so that either player reaches them from
	/// their own half. The order's sheet, four slots, is at (0, 1.6). The pizzas and the tray come
	/// in along x from 12 in a second and go back there between rounds. The controller's object
	/// is the Touchable that every touch presses (a trigger over the whole view); the CPU's hand,
	/// blue's virtual touch, waits at (0, 3), moving at 8 a second at the top difficulty. Three
	/// rounds win.
	/// </summary>
	public static void CreaPizza()
	{
		GameObject radice = Radice(nameof(ControllerPizza));
		Camera telecamera = Telecamera(radice, 8);
		Oggetto(radice, "Tavolo", new Vector3(0, 0, 1)).AddComponent<SpriteRenderer>();

		GameObject oggettoController = Oggetto(radice, "Controller", Vector3.zero);
		BoxCollider2D trigger = oggettoController.AddComponent<BoxCollider2D>();
		trigger.size = new Vector2(9, 16);
		trigger.isTrigger = true;
		ControllerPizza controller = oggettoController.AddComponent<ControllerPizza>();
		controller.triggerTouchable = oggettoController.AddComponent<Touchable>();
		controller.punteggioPerVincere = 3;
		controller.differenzaDiPunteggioPerEstremiDifficolta = 2;
		controller.intervalloDifficoltaEasy = new Vector2(0.3f, 0.5f);
		controller.intervalloDifficoltaMedium = new Vector2(0.5f, 0.75f);
		controller.intervalloDifficoltaHard = new Vector2(0.75f, 1);
		controller.telecamera = telecamera.gameObject;
		controller.velocitaToccoCPUIniziale = 8;
		controller.raggioContenitore = 0.7f;
		controller.tempoOrdinazione = 1;
		controller.raggioIngrediente = 0.6f;
		controller.raggioIncavoPizza = 2;
		controller.curvaEntrataPiatto = AnimationCurve.Linear(0, 0, 1, 1);
		controller.curvaUscitaPiatto = AnimationCurve.Linear(0, 0, 1, 1);
		controller.coloriCrostone = new[] { new Color(0.85f, 0.6f, 0.3f), new Color(0.7f, 0.45f, 0.2f), new Color(0.9f, 0.75f, 0.5f) };
		controller.coloriInner = new[] { new Color(0.9f, 0.2f, 0.1f), new Color(1, 0.95f, 0.8f), new Color(0.3f, 0.6f, 0.2f) };
		controller.suonoOrdinazione = Suono("ordinazione");
		controller.suonoVittoria = Suono("vittoria");
		controller.suonoPareggio = Suono("pareggio");
		controller.suonoPiatto = Suono("piatto");
		controller.suonoIngredientePosizionato = Suono("posizionato");
		controller.suonoIngredientePreso = Suono("preso");
		controller.suonoIngredienteButtato = Suono("buttato");
		controller.particelleDistruzione = ParticellePizza(radice, "ParticelleDistruzione");
		controller.particelleVittoria = ParticellePizza(radice, "ParticelleVittoria");

		controller.pizzaRossa = PizzaPizza(radice, controller, "PizzaRossa", -4.6f, 0);
		controller.pizzaBlu = PizzaPizza(radice, controller, "PizzaBlu", 4.6f, 180);
		controller.crostoni = new[] { controller.pizzaRossa.transform.Find("Crostone").GetComponent<SpriteRenderer>(), controller.pizzaBlu.transform.Find("Crostone").GetComponent<SpriteRenderer>() };
		controller.inner = new[] { controller.pizzaRossa.transform.Find("Inner").GetComponent<SpriteRenderer>(), controller.pizzaBlu.transform.Find("Inner").GetComponent<SpriteRenderer>() };

		// The order's sheet and its slots, with a sprite for each kind of ingredient.
		controller.foglioOrdinazione = Oggetto(radice, "FoglioOrdinazione", new Vector3(0, 1.6f)).transform;
		controller.foglioOrdinazione.gameObject.AddComponent<SpriteRenderer>();
		Sprite[] spriteIngredienti = new Sprite[(int)IngredientePizza.TipoIngredientePizza.Nessuno];
		for (int i = 0; i < spriteIngredienti.Length; i++)
			spriteIngredienti[i] = new Sprite { name = ((IngredientePizza.TipoIngredientePizza)i).ToString() };
		controller.ingredientiOrdinazione = new IngredienteOrdinazione[4];
		for (int i = 0; i < controller.ingredientiOrdinazione.Length; i++)
		{
			GameObject slot = Oggetto(controller.foglioOrdinazione.gameObject, "Ingrediente" + i, new Vector3(-1.5f + i, 1.6f));
			IngredienteOrdinazione ingrediente = slot.AddComponent<IngredienteOrdinazione>();
			ingrediente.sprite = slot.AddComponent<SpriteRenderer>();
			ingrediente.listaSprite = spriteIngredienti;
			controller.ingredientiOrdinazione[i] = ingrediente;
		}

		// The tray of containers, outside until the first order comes in.
		controller.posizionePiattoIngredientiDentro = Oggetto(radice, "PiattoIngredientiDentro", Vector3.zero).transform;
		controller.posizionePiattoIngredientiFuori = Oggetto(radice, "PiattoIngredientiFuori", new Vector3(12, 0)).transform;
		controller.piattoIngredienti = Oggetto(radice, "PiattoIngredienti", Vector3.zero).transform;
		controller.piattoIngredienti.gameObject.AddComponent<SpriteRenderer>();
		controller.contenitoriIngredienti = new ContenitoreIngrediente[spriteIngredienti.Length];
		for (int i = 0; i < spriteIngredienti.Length; i++)
		{
			var tipo = (IngredientePizza.TipoIngredientePizza)i;
			GameObject contenitore = Oggetto(controller.piattoIngredienti.gameObject, "Contenitore" + tipo, new Vector3(-3.75f + 1.5f * i, 0));
			contenitore.AddComponent<SpriteRenderer>();
			PoolSystem pool = contenitore.AddComponent<PoolSystem>();
			pool.prefab = IngredientePizzaPizza(radice, tipo);
			pool.container = contenitore.transform;
			pool.canExpand = true;
			controller.contenitoriIngredienti[i] = contenitore.AddComponent<ContenitoreIngrediente>();
			controller.contenitoriIngredienti[i].poolIngredienti = pool;
		}
		controller.piattoIngredienti.position = controller.posizionePiattoIngredientiFuori.position;

		// The CPU's hand: blue's virtual touch, on while the CPU plays.
		GameObject cpu = Oggetto(radice, "CPU", new Vector3(0, 3));
		cpu.SetActive(false);
		controller.toccoCPU = cpu.AddComponent<ToccoVirtuale>();
		controller.controlliGiocatoreCPU = cpu;
		radice.SetActive(true);
	}

	/// <summary>Particles given off once, for half a second.</summary>
	static ParticleSystem ParticellePizza(GameObject radice, string nome)
	{
		ParticleSystem particelle = Oggetto(radice, nome, Vector3.zero).AddComponent<ParticleSystem>();
		ParticleSystem.MainModule principale = particelle.main;
		principale.loop = false;
		principale.duration = 0.5f;
		return particelle;
	}

	/// <summary>
	/// A pizza at that height, turned by that angle: its plate (in its player's colour), crust and
	/// inside, its four places, its bell with the sign that calls for it, built in place and then
	/// moved out to x 12.
	/// </summary>
	static Pizza PizzaPizza(GameObject radice, ControllerPizza controller, string nome, float y, float angolo)
	{
		GameObject oggetto = Oggetto(radice, nome, new Vector3(0, y));
		oggetto.transform.rotation = Quaternion.Euler(0, 0, angolo);
		Pizza pizza = oggetto.AddComponent<Pizza>();
		pizza.controller = controller;
		pizza.suonoCampanello = Suono("campanello");
		GameObject piatto = Oggetto(oggetto, "Piatto", new Vector3(0, y));
		piatto.AddComponent<SpriteRenderer>();
		pizza.partiDaColorare = piatto.AddComponent<PartiDaColorare>();
		Oggetto(oggetto, "Crostone", new Vector3(0, y)).AddComponent<SpriteRenderer>();
		Oggetto(oggetto, "Inner", new Vector3(0, y)).AddComponent<SpriteRenderer>();

		Vector3 verso = new Vector3(0, Mathf.Sign(y));
		pizza.posizioni = new Transform[4];
		for (int i = 0; i < pizza.posizioni.Length; i++)
			pizza.posizioni[i] = Oggetto(oggetto, "Posizione" + i, new Vector3(i % 2 == 0 ? -0.8f : 0.8f, y + (i < 2 ? -0.8f : 0.8f))).transform;
		pizza.ingredientiSullaPizza = new IngredientePizza[pizza.posizioni.Length];

		Vector3 posizioneCampanello = new Vector3(-3.4f * Mathf.Sign(-y), y - 2.4f * verso.y);
		pizza.campanello = Oggetto(oggetto, "Campanello", posizioneCampanello).transform;
		pizza.campanello.gameObject.AddComponent<SpriteRenderer>();
		pizza.allertaCampanello = Oggetto(oggetto, "AllertaCampanello", posizioneCampanello + new Vector3(0, 0.8f) * -verso.y).AddComponent<SpriteRenderer>();
		oggetto.transform.position = new Vector3(12, y);
		return pizza;
	}

	/// <summary>
	/// An ingredient of that kind as an inactive template: its sprite and its shadow, which drops
	/// 0.15 below and right of it while it is held.
	/// </summary>
	static GameObject IngredientePizzaPizza(GameObject radice, IngredientePizza.TipoIngredientePizza tipo)
	{
		GameObject oggetto = Oggetto(radice, tipo.ToString(), Vector3.zero);
		oggetto.SetActive(false);
		IngredientePizza ingrediente = oggetto.AddComponent<IngredientePizza>();
		ingrediente.tipoIngrediente = tipo;
		ingrediente.sprite = Oggetto(oggetto, "Sprite", Vector3.zero).transform;
		ingrediente.sprite.gameObject.AddComponent<SpriteRenderer>();
		ingrediente.ombra = Oggetto(oggetto, "Ombra", Vector3.zero).transform;
		ingrediente.ombra.gameObject.AddComponent<SpriteRenderer>();
		ingrediente.offsetOmbra = new Vector3(0.15f, -0.15f);
		return oggetto;
	}
}

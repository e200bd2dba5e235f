using UnityEngine;

public static partial class ScenaGioco
{
	static readonly bool sumo = Registra(nameof(ControllerSumo), -1, CreaSumo);

	/// <summary>
	/// Sumo: the ring between the south limit (y -3) and the north one (y 3), red's wrestler at
	/// (0, -1) facing up and blue's at (0, 1) facing down, and each player's button across the
	/// bottom (red, y -4.2) or the top (blue, y 4.2) of the screen, whose press pushes its wrestler.
	/// </summary>
	public static void CreaSumo()
	{
		GameObject radice = Radice(nameof(ControllerSumo));
		Telecamera(radice, 5);
		Oggetto(radice, "Ring", new Vector3(0, 0, 1)).AddComponent<SpriteRenderer>();
		ControllerSumo controller = Oggetto(radice, "Controller", Vector3.zero).AddComponent<ControllerSumo>();
		controller.vittorieNecessarie = 3;
		controller.differenzaDiPunteggioPerEstremiDifficolta = 2;
		controller.intervalloDifficoltaEasy = new Vector2(0, 0.3f);
		controller.intervalloDifficoltaMedium = new Vector2(0.3f, 0.6f);
		controller.intervalloDifficoltaHard = new Vector2(0.6f, 1);
		controller.difficoltaMinima = 2;
		controller.difficoltaMassima = 7;
		controller.sogliaCambioRitmo = 2;
		controller.limiteNord = Oggetto(radice, "LimiteNord", new Vector3(0, 3)).transform;
		controller.limiteSud = Oggetto(radice, "LimiteSud", new Vector3(0, -3)).transform;
		controller.flash = Oggetto(radice, "Flash", Vector3.zero);
		controller.flash.AddComponent<SpriteRenderer>();
		controller.flash.SetActive(false);
		controller.suonoFischio = Suono("fischio");
		controller.sumokaRosso = Lottatore(radice, controller, Giocatore.ROSSO, -1);
		controller.sumokaBlu = Lottatore(radice, controller, Giocatore.BLU, 1);
		radice.SetActive(true);
	}

	/// <summary>
	/// A wrestler (a round body with its head and two arms on a pivot, and the arms' up and
	/// down marks) and its player's button, a trigger whose Touchable's press calls Avanza.
	/// </summary>
	static Sumoka Lottatore(GameObject radice, ControllerSumo controller, Giocatore giocatore, float y)
	{
		GameObject corpo = Oggetto(radice, "Sumoka" + giocatore, new Vector3(0, y));
		corpo.transform.rotation = Quaternion.Euler(0, 0, giocatore == Giocatore.ROSSO ? 0 : 180);
		corpo.AddComponent<CircleCollider2D>().radius = 0.6f;
		Rigidbody2D rigidbody = corpo.AddComponent<Rigidbody2D>();
		rigidbody.gravityScale = 0;
		rigidbody.drag = 4;
		Sumoka sumoka = corpo.AddComponent<Sumoka>();
		sumoka.giocatore = giocatore;
		sumoka.controllerLivello = controller;
		sumoka.myRigidbody = rigidbody;
		sumoka.potenzaSpinta = 1.5f;
		sumoka.suonoSpinta = new[] { Suono("spinta") };
		sumoka.velocitaAnimazione = 10;
		sumoka.curvaAnimazione = AnimationCurve.Linear(0, 0, 1, 1);
		Transform pivot = Oggetto(corpo, "Pivot", corpo.transform.position).transform;
		sumoka.testa = ParteSumoka(pivot, "Testa", 0, 0.3f);
		sumoka.braccioSX = ParteSumoka(pivot, "BraccioSX", -0.5f, 0.2f);
		sumoka.braccioDX = ParteSumoka(pivot, "BraccioDX", 0.5f, 0.2f);
		sumoka.posizioneBraccioSX_SU = ParteSumoka(pivot, "BraccioSX_SU", -0.5f, 0.7f).transform;
		sumoka.posizioneBraccioSX_GIU = ParteSumoka(pivot, "BraccioSX_GIU", -0.5f, 0).transform;
		sumoka.posizioneBraccioDX_SU = ParteSumoka(pivot, "BraccioDX_SU", 0.5f, 0.7f).transform;
		sumoka.posizioneBraccioDX_GIU = ParteSumoka(pivot, "BraccioDX_GIU", 0.5f, 0).transform;

		GameObject pulsante = Oggetto(radice, "Pulsante" + giocatore, new Vector3(0, 4.2f * Mathf.Sign(y)));
		BoxCollider2D area = pulsante.AddComponent<BoxCollider2D>();
		area.size = new Vector2(5, 1.4f);
		area.isTrigger = true;
		pulsante.AddComponent<SpriteRenderer>();
		pulsante.AddComponent<Touchable>().eventi.onPress.AddListener(tocco => sumoka.Avanza());
		sumoka.pulsantePunch = pulsante.AddComponent<Punch>();
		sumoka.pulsantePunch.scalaDaRaggiungere = 0.1f;
		sumoka.pulsantePunch.tempo = 20;
		sumoka.pulsantePunch.curvaAnimazione = AnimationCurve.Linear(0, 0, 1, 1);
		return sumoka;
	}

	/// <summary>A part of a wrestler, with a blank sprite, at that local point of its pivot.</summary>
	static GameObject ParteSumoka(Transform pivot, string nome, float x, float y)
	{
		GameObject parte = new GameObject(nome);
		parte.transform.SetParent(pivot, false);
		parte.transform.localPosition = new Vector3(x, y);
		parte.AddComponent<SpriteRenderer>();
		return parte;
	}
}

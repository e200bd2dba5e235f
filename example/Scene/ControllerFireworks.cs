using UnityEngine;

public static partial class ScenaGioco
{
	static readonly bool fireworks = Registra(nameof(ControllerFireworks), -1, CreaFireworks);

	/// <summary>
	/// Fireworks: a field 22.5 wide and 40 high (the camera's view), red's side below, blue's above.
	/// Each side's pinwheel stands 13 from the middle, turning 90 degrees a second, its rocket's slot
	/// 1.5 out from its hub (red's pointing up at the start, blue's down); its wall (a trigger 2 deep,
	/// tagged with the player's name) fills the end behind it. A touch anywhere on a player's half
	/// launches that player's rocket; blue's half takes no touches against the CPU. Each side's
	/// dragon, 6 long and tagged like its wall, waits out of view and, when its wall is hit, runs
	/// across 8 in front of the middle, at 4 a second for 8 seconds, from the left for blue and from
	/// the right for red. Rockets fly at 15 a second and come again 0.6 seconds after a launch.
	/// </summary>
	public static void CreaFireworks()
	{
		GameObject radice = Radice(nameof(ControllerFireworks));
		Telecamera(radice, 20);

		ControllerFireworks controller = Oggetto(radice, "Controller", Vector3.zero).AddComponent<ControllerFireworks>();
		controller.punteggioPerVincere = 5;
		controller.differenzaDiPunteggioPerEstremiDifficolta = 3;
		controller.intervalloDifficoltaEasy = new Vector2(0.2f, 0.4f);
		controller.intervalloDifficoltaMedium = new Vector2(0.5f, 0.7f);
		controller.intervalloDifficoltaHard = new Vector2(0.85f, 1);
		controller.tempoRicaricaRazzo = 0.6f;

		// The rocket's prefab, outside the scene as prefabs are: under an object that stays off.
		GameObject prefab = Oggetto(radice, "Prefab", Vector3.zero);
		prefab.SetActive(false);
		Razzo razzo = RazzoFireworks(prefab);
		Transform razzi = Oggetto(radice, "Razzi", Vector3.zero).transform;

		controller.girandolaRossa = GirandolaFireworks(radice, controller, Giocatore.ROSSO, -1, razzo, razzi);
		controller.girandolaBlu = GirandolaFireworks(radice, controller, Giocatore.BLU, 1, razzo, razzi);
		radice.SetActive(true);
	}

	/// <summary>
	/// A rocket, 0.5 wide and 1.2 long along its nose (its up): a trigger on a body without gravity,
	/// its fire (looping) and its burst of half a second, its hiss and its sounds.
	/// </summary>
	static Razzo RazzoFireworks(GameObject prefab)
	{
		GameObject oggetto = Oggetto(prefab, "Razzo", Vector3.zero);
		BoxCollider2D collider = oggetto.AddComponent<BoxCollider2D>();
		collider.size = new Vector2(0.5f, 1.2f);
		collider.isTrigger = true;
		Rigidbody2D corpo = oggetto.AddComponent<Rigidbody2D>();
		corpo.gravityScale = 0;
		corpo.isKinematic = true;

		Razzo razzo = oggetto.AddComponent<Razzo>();
		razzo.velocitaRazzo = 15;
		razzo.velocitaCorrezione = 5;
		razzo.myTransform = oggetto.transform;
		razzo.myRigid = corpo;
		razzo.myCollider = collider;
		razzo.mesh = Oggetto(oggetto, "Mesh", Vector3.zero);
		razzo.particelleFuoco = Oggetto(oggetto, "Fuoco", new Vector3(0, -0.6f)).AddComponent<ParticleSystem>();
		ParticleSystem.MainModule fuoco = razzo.particelleFuoco.main;
		fuoco.loop = true;
		razzo.particelleEsplosione = Oggetto(oggetto, "Esplosione", Vector3.zero).AddComponent<ParticleSystem>();
		ParticleSystem.MainModule esplosione = razzo.particelleEsplosione.main;
		esplosione.loop = false;
		esplosione.duration = 0.5f;
		esplosione.startLifetimeMultiplier = 0.5f;
		razzo.suonoSibilo = oggetto.AddComponent<AudioSource>();
		razzo.suonoSibilo.clip = Suono("sibilo");
		razzo.suonoSibilo.loop = true;
		razzo.suonoPartenza = Suono("partenza");
		razzo.suoniEsplosione = new[] { Suono("esplosione1"), Suono("esplosione2") };
		return razzo;
	}

	/// <summary>
	/// A player's side (<paramref name="lato"/> -1 below, 1 above): the pinwheel with its turning
	/// wheel and slot, the wall behind it with its damage sprite, the touch area over the half, the
	/// dragon and its two points.
	/// </summary>
	static GirandolaRazzi GirandolaFireworks(GameObject radice, ControllerFireworks controller, Giocatore giocatore, int lato, Razzo razzo, Transform razzi)
	{
		string nome = giocatore == Giocatore.ROSSO ? "Rossa" : "Blu";
		GirandolaRazzi girandola = Oggetto(radice, "Girandola" + nome, new Vector3(0, 13 * lato)).AddComponent<GirandolaRazzi>();
		girandola.giocatore = giocatore;
		girandola.velocitaGirandola = 90;
		girandola.controllerFireworks = controller;
		girandola.razzo = razzo;
		girandola.container = razzi;
		girandola.suonoColpito = Suono("colpito");
		girandola.girandola = Oggetto(girandola.gameObject, "Ruota", girandola.transform.position).transform;
		girandola.girandola.rotation = Quaternion.Euler(0, 0, lato < 0 ? 0 : 180);
		girandola.girandola.gameObject.AddComponent<SpriteRenderer>();
		girandola.incavo = Oggetto(girandola.girandola.gameObject, "Incavo", Vector3.zero).transform;
		girandola.incavo.localPosition = new Vector3(0, 1.5f);

		GameObject muro = Oggetto(radice, "Muro" + nome, new Vector3(0, 19 * lato));
		muro.tag = giocatore.ToString();
		BoxCollider2D colliderMuro = muro.AddComponent<BoxCollider2D>();
		colliderMuro.size = new Vector2(22.5f, 2);
		colliderMuro.isTrigger = true;
		muro.AddComponent<SpriteRenderer>();
		muro.AddComponent<MuroFireworks>().girandolaDiAppartenenza = girandola;
		girandola.muro = muro;

		GameObject danno = Oggetto(muro, "Danno", muro.transform.position);
		danno.AddComponent<SpriteRenderer>();
		danno.SetActive(false);
		girandola.spriteDanno = danno.AddComponent<Transizione>();
		girandola.spriteDanno.statico = true;
		girandola.spriteDanno.animazioneEntrata = ScalaDannoFireworks(0, 0.15f);
		girandola.spriteDanno.animazioneUscita = ScalaDannoFireworks(0.3f, 0.3f);

		GameObject area = Oggetto(radice, "Tocco" + nome, new Vector3(0, 10 * lato));
		BoxCollider2D colliderArea = area.AddComponent<BoxCollider2D>();
		colliderArea.size = new Vector2(22.5f, 20);
		colliderArea.isTrigger = true;
		area.AddComponent<Touchable>().eventi.onPress.AddListener(tocco => girandola.Premi());
		girandola.touchable = area;

		girandola.posizioneDragoSpawn = Oggetto(radice, "SpawnDrago" + nome, new Vector3(-14 * lato, 8 * lato)).transform;
		girandola.posizioneDragoSpawn.rotation = Quaternion.Euler(0, 0, lato < 0 ? 180 : 0);
		girandola.posizioneDragoDisattivato = Oggetto(radice, "DragoDisattivato" + nome, new Vector3(0, 30 * lato)).transform;
		GameObject drago = Oggetto(radice, "Drago" + nome, girandola.posizioneDragoDisattivato.position);
		drago.tag = giocatore.ToString();
		BoxCollider2D colliderDrago = drago.AddComponent<BoxCollider2D>();
		colliderDrago.size = new Vector2(6, 1.5f);
		colliderDrago.isTrigger = true;
		drago.AddComponent<SpriteRenderer>();
		girandola.drago = drago.AddComponent<DragoCinese>();
		girandola.drago.velocita = 4;
		girandola.drago.durata = 8;
		return girandola;
	}

	/// <summary>The damage sprite's entry or exit: it grows from nothing, or shrinks to it after a wait.</summary>
	static Transizione.AnimazioneCompleta ScalaDannoFireworks(float attesa, float durata)
	{
		return new Transizione.AnimazioneCompleta
		{
			SCALA = true,
			scala = new Transizione.AnimazioneScala { scala = Vector3.zero, parametri = new ParametriAnimazione { delay = attesa, durata = durata } },
			opacita = new Transizione.AnimazioneOpacita { opacita = 1, parametri = new ParametriAnimazione() }
		};
	}
}

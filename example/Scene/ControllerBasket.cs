using UnityEngine;

public static partial class ScenaGioco
{
	static readonly bool basket = Registra(nameof(ControllerBasket), -1, CreaBasket);

	/// <summary>
	/// Basketball seen from above: a court 5.6 wide and 10 long on the plane z = 0 (height is -z,
	/// towards the camera) inside walls 6 high, the centre line at y 0, red's basket at its south
	/// end (y -4) and blue's at its north one (y 4), their hoops 1.5 above the court. The ball (a 3D
	/// body under a Draggable, falling by its own doubled gravity along +z) waits still at the
	/// centre, its shadow under it; the CPU's hand, a virtual touch, waits at (0, 2.5).
	/// </summary>
	public static void CreaBasket()
	{
		GameObject radice = Radice(nameof(ControllerBasket));
		Camera telecamera = Telecamera(radice, 5);
		ControllerBasket controller = Oggetto(radice, "Controller", Vector3.zero).AddComponent<ControllerBasket>();
		controller.punteggioPerVincere = 5;
		controller.differenzaDiPunteggioPerEstremiDifficolta = 3;
		controller.intervalloDifficoltaEasy = new Vector2(0.3f, 0.5f);
		controller.intervalloDifficoltaMedium = new Vector2(0.5f, 0.75f);
		controller.intervalloDifficoltaHard = new Vector2(0.75f, 1);
		controller.altezzaMassimaPalla = 1;
		controller.offsetOmbra = 0.3f;
		controller.potenzaLancioAlto = 9;
		controller.velocitaRotazionePalla = 360;
		controller.velocitaConCuiPrendeLaPallaCPUEasy = new Vector2(1.5f, 2.5f);
		controller.velocitaConCuiPrendeLaPallaCPUMedium = new Vector2(2.5f, 4);
		controller.velocitaConCuiPrendeLaPallaCPUHard = new Vector2(4, 6);
		controller.velocitaPallaInRete = 3;
		controller.coloreRosso = Color.red;
		controller.coloreBlu = Color.blue;
		controller.coloreNeutro = Color.white;
		controller.suoniPallaPresa = new[] { Suono("presa") };
		controller.suoniPallaInRete = new[] { Suono("rete") };
		controller.suonoOvazione = Suono("ovazione");

		// The court, whose touches end a throw, and its walls.
		GameObject campo = BordoBasket(radice, "Campo", new Vector3(0, 0, 0.5f), new Vector3(5.6f, 10, 1));
		campo.AddComponent<SpriteRenderer>();
		TriggerCollisionCallback pavimento = campo.AddComponent<TriggerCollisionCallback>();
		pavimento.eventiCollisione3D.eventoCollisionEnter.AddListener(collisione => controller.PallaToccaPerTerra());
		BordoBasket(radice, "BordoSinistro", new Vector3(-2.9f, 0, -3), new Vector3(0.2f, 10.4f, 6));
		BordoBasket(radice, "BordoDestro", new Vector3(2.9f, 0, -3), new Vector3(0.2f, 10.4f, 6));
		BordoBasket(radice, "FondoSud", new Vector3(0, -5.1f, -3), new Vector3(6, 0.2f, 6));
		BordoBasket(radice, "FondoNord", new Vector3(0, 5.1f, -3), new Vector3(6, 0.2f, 6));
		controller.centro = Oggetto(radice, "Centro", new Vector3(0, 0, -0.3f)).transform;

		GameObject palla = Oggetto(radice, "Palla", controller.centro.position);
		SphereCollider sfera = palla.AddComponent<SphereCollider>();
		sfera.radius = 0.3f;
		sfera.sharedMaterial = new PhysicMaterial { bounciness = 0.5f };
		controller.pallaRigid = palla.AddComponent<Rigidbody>();
		controller.pallaRigid.useGravity = false;
		controller.draggablePalla = palla.AddComponent<Draggable>();
		controller.draggablePalla.usaPianoOrthographic = true;
		controller.draggablePalla.telecamera = telecamera;
		controller.touchablePalla = palla.GetComponent<Touchable>();
		controller.scriptGravitaDoppia = palla.AddComponent<ApplicaForzaCostante>();
		controller.scriptGravitaDoppia.SetGravita(new Vector3(0, 0, 19.62f));
		controller.trailPalla = palla.AddComponent<TrailRenderer>();
		controller.trailPalla.emitting = false;
		controller.pallaTrans = palla.transform;
		controller.pallaMesh = Oggetto(palla, "Mesh", palla.transform.position).transform;
		controller.pallaMesh.gameObject.AddComponent<SpriteRenderer>();
		controller.aureaPalla = Oggetto(palla, "Aurea", palla.transform.position).AddComponent<SpriteRenderer>();
		controller.ombraPalla = Oggetto(radice, "Ombra", Vector3.zero).transform;
		controller.ombraPalla.gameObject.AddComponent<SpriteRenderer>();

		Canestro canestroRosso = CanestroBasket(radice, controller, Giocatore.ROSSO, -4);
		controller.triggerRosso = canestroRosso.entrataPalla.gameObject;
		controller.triggerBlu = CanestroBasket(radice, controller, Giocatore.BLU, 4).entrataPalla.gameObject;

		// The CPU's hand: a virtual touch on the ball, on while the CPU plays.
		GameObject cpu = Oggetto(radice, "CPU", new Vector3(0, 2.5f));
		cpu.SetActive(false);
		ToccoVirtuale toccoCPU = cpu.AddComponent<ToccoVirtuale>();
		toccoCPU.specificaTouchable = true;
		controller.computer = cpu.AddComponent<CPU_Basket>();
		controller.computer.controller = controller;
		controller.computer.telecamera = telecamera;
		controller.computer.touchablePalla = controller.touchablePalla;
		controller.computer.canestroRosso = canestroRosso.entrataPalla;
		controller.controlliGiocatoreCPU = cpu;
		radice.SetActive(true);
	}

	/// <summary>A solid box of the court, bouncing the ball back at half its speed.</summary>
	static GameObject BordoBasket(GameObject padre, string nome, Vector3 centro, Vector3 dimensione)
	{
		GameObject bordo = Oggetto(padre, nome, centro);
		BoxCollider box = bordo.AddComponent<BoxCollider>();
		box.size = dimensione;
		box.sharedMaterial = new PhysicMaterial { bounciness = 0.5f };
		return bordo;
	}

	/// <summary>
	/// A player's basket: the hoop 1.5 above the court at that y, an opening 1.1 across inside a
	/// rim of four thin bars that ring when hit, the trigger in the opening where the ball enters
	/// (off until a throw at this basket), and the net under it that the ball is shot out of.
	/// </summary>
	static Canestro CanestroBasket(GameObject radice, ControllerBasket controller, Giocatore giocatore, float y)
	{
		GameObject oggetto = Oggetto(radice, "Canestro" + giocatore, new Vector3(0, y, -1.5f));
		Canestro canestro = oggetto.AddComponent<Canestro>();
		canestro.controllerBasket = controller;
		canestro.giocatore = giocatore;
		canestro.suonoBordo = Suono("bordo");
		canestro.mesh = Oggetto(oggetto, "Mesh", oggetto.transform.position).transform;
		canestro.mesh.gameObject.AddComponent<SpriteRenderer>();
		foreach (Vector3 lato in new[] { Vector3.left, Vector3.right, Vector3.down, Vector3.up })
		{
			GameObject bordo = BordoBasket(oggetto, "Bordo", oggetto.transform.position + lato * 0.6f, lato.x != 0 ? new Vector3(0.1f, 1.3f, 0.1f) : new Vector3(1.3f, 0.1f, 0.1f));
			bordo.AddComponent<TriggerCollisionCallback>().eventiCollisione3D.eventoCollisionEnter.AddListener(canestro.ToccaBordo);
		}

		GameObject entrata = Oggetto(oggetto, "EntrataPalla", oggetto.transform.position);
		BoxCollider trigger = entrata.AddComponent<BoxCollider>();
		trigger.size = new Vector3(0.5f, 0.5f, 0.1f);
		trigger.isTrigger = true;
		entrata.AddComponent<TriggerCollisionCallback>().eventiTrigger3D.eventoTriggerEnter.AddListener(collider => canestro.PallaInRete());
		entrata.SetActive(false);
		canestro.entrataPalla = entrata.transform;
		canestro.rete = Oggetto(oggetto, "Rete", oggetto.transform.position + new Vector3(0, 0, 0.4f)).transform;
		canestro.rete.gameObject.AddComponent<SpriteRenderer>();
		canestro.uscitaPalla = Oggetto(oggetto, "UscitaPalla", oggetto.transform.position + new Vector3(0, 0, 0.8f)).transform;
		return canestro;
	}
}

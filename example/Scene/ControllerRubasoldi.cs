/*
 * Builds the money-grab scene through ScenaGioco's shared helpers. It sets up a controller with
 * its difficulty and CPU reaction ranges, the two sides from Lato, and inactive templates for
 * claws, coins, banknotes and the torn banknote, each handed to a Pool. Two banknotes are copied
 * from the template onto the table before the root is turned on. Coins and banknotes share one
 * builder, Soldo, and differ only in collider shape, value and tearing.
 */
using UnityEngine;

public static partial class ScenaGioco
{
	/// <summary>
	/// Registered with -1 as its scene id, where hockey passes a GameInformation id.
	/// </summary>
	static readonly bool rubasoldi = Registra(nameof(ControllerRubasoldi), -1, CreaRubasoldi);

	/// <summary>
	/// Money grab: the table between red's safe at the bottom and blue's at the top, coins appearing
	/// on its middle line between the two side markers, two banknotes lying there from the start, and
	/// the claws, coins, banknotes and torn banknote as inactive templates.
	/// </summary>
	public static void CreaRubasoldi()
	{
		GameObject radice = Radice(nameof(ControllerRubasoldi));
		Camera telecamera = Telecamera(radice, 5);
		ControllerRubasoldi controller = Oggetto(radice, "Controller", Vector3.zero).AddComponent<ControllerRubasoldi>();
		controller.telecamera = telecamera;
		controller.punteggioPerVincere = 20;
		controller.differenzaDiPunteggioPerEstremiDifficolta = 5;
		// The difficulty ranges meet end to end: 0.2 to 0.3, 0.3 to 0.45, then 0.45 to 0.6. The
		// CPU reaction ranges shrink from 1.5–2.5 s on easy to 0.3–0.8 s on hard.
		controller.intervalloDifficoltaEasy = new Vector2(0.2f, 0.3f);
		controller.intervalloDifficoltaMedium = new Vector2(0.3f, 0.45f);
		controller.intervalloDifficoltaHard = new Vector2(0.45f, 0.6f);
		controller.intervalloTempoReazioneEasyCPU = new Vector2(1.5f, 2.5f);
		controller.intervalloTempoReazioneMediumCPU = new Vector2(0.8f, 1.6f);
		controller.intervalloTempoReazioneHardCPU = new Vector2(0.3f, 0.8f);
		controller.sogliaSpawn = 4;
		controller.nazioni = Nazioni.EURO;
		controller.latoSinistro = Oggetto(radice, "LatoSinistro", new Vector3(-2, 0)).transform;
		controller.latoDestro = Oggetto(radice, "LatoDestro", new Vector3(2, 0)).transform;
		controller.particellaSpawn = Oggetto(radice, "Spawn", Vector3.zero).AddComponent<ParticleSystem>();
		// main is a struct copy, but its setters act on the particle system itself, so no
		// reassignment is needed; the result is a single non-looping run of 0.5 s.
		ParticleSystem.MainModule spawn = controller.particellaSpawn.main;
		spawn.duration = 0.5f;
		spawn.loop = false;

		// The two sides: a safe with its trigger and its player, who keeps the money.
		controller.giocatores = new[] { Lato(radice, controller, Giocatore.ROSSO, -3.9f), Lato(radice, controller, Giocatore.BLU, 3.9f) };
		// Red's safe is at y -3.9 with its player at -4.7, and blue's is at 3.9 with its player at
		// 4.7; index 0 is red, which giocatore takes.
		controller.giocatore = controller.giocatores[0];
		// The money counters sit at (0, -4.7), the red player's height, with one text child for
		// USA and one for EURO.
		controller.containerSoldi = Oggetto(radice, "Soldi", new Vector3(0, -4.7f)).transform;
		foreach (Nazioni nazione in new[] { Nazioni.USA, Nazioni.EURO })
		{
			GameObject contatore = Oggetto(controller.containerSoldi.gameObject, nazione.ToString(), controller.containerSoldi.position);
			contatore.AddComponent<TMPro.TextMeshProUGUI>();
			contatore.AddComponent<TextController>();
		}

		// The claw template starts inactive, and its line, paw and finger are built on it before
		// it goes to the pool.
		GameObject rampino = Oggetto(radice, "Rampino", Vector3.zero);
		rampino.SetActive(false);
		RampinoRubasoldi scriptRampino = rampino.AddComponent<RampinoRubasoldi>();
		scriptRampino.linea = rampino.AddComponent<LineRenderer>();
		scriptRampino.zampa = Oggetto(rampino, "Zampa", Vector3.zero).transform;
		scriptRampino.zampaSpriteRenderer = scriptRampino.zampa.gameObject.AddComponent<SpriteRenderer>();
		scriptRampino.dito = Oggetto(rampino, "Dito", Vector3.zero).transform;
		scriptRampino.ditoSpriteRenderer = scriptRampino.dito.gameObject.AddComponent<SpriteRenderer>();
		controller.poolRampini = Pool(radice, "Rampini", rampino, 6);

		GameObject strappata = Oggetto(radice, "BanconotaStrappata", Vector3.zero);
		strappata.SetActive(false);
		BanconotaStrappata scriptStrappata = strappata.AddComponent<BanconotaStrappata>();
		scriptStrappata.potenzaGravita = 3;
		scriptStrappata.pezzoUno = Oggetto(strappata, "PezzoUno", new Vector3(-0.3f, 0)).AddComponent<Rigidbody2D>();
		scriptStrappata.pezzoUnoSpriteRenderer = scriptStrappata.pezzoUno.gameObject.AddComponent<SpriteRenderer>();
		scriptStrappata.pezzoDue = Oggetto(strappata, "PezzoDue", new Vector3(0.3f, 0)).AddComponent<Rigidbody2D>();
		scriptStrappata.pezzoDueSpriteRenderer = scriptStrappata.pezzoDue.gameObject.AddComponent<SpriteRenderer>();
		// Only the first piece starts active.
		scriptStrappata.pezzoDue.gameObject.SetActive(false);

		// Coins are worth 1 and banknotes 5; only banknotes get the torn template.
		controller.prefabMoneta = Soldo(radice, controller, "Moneta", 1, false, null);
		controller.poolMonete = Pool(radice, "Monete", controller.prefabMoneta, 0);
		GameObject prefabBanconota = Soldo(radice, controller, "Banconota", 5, true, strappata);
		controller.poolBanconote = Pool(radice, "Banconote", prefabBanconota, 0);
		foreach (float x in new[] { -1.2f, 1.2f })
		{
			// Copies of an inactive template are inactive, so each one is turned on. They are
			// parented under the banknote pool's object, and moneteInGioco goes up once per copy,
			// 2 in all.
			GameObject banconota = Object.Instantiate(prefabBanconota, new Vector3(x, 0), Quaternion.identity, controller.poolBanconote.transform);
			banconota.SetActive(true);
			controller.moneteInGioco++;
		}
		radice.SetActive(true);
	}

	/// <summary>A side's player (its button, which punches when it banks) and its safe between it and the table.</summary>
	static GiocatoreRubasoldi Lato(GameObject radice, ControllerRubasoldi controller, Giocatore giocatore, float y)
	{
		// The player sits 0.8 beyond its safe, away from the table, so a y of -3.9 gives -4.7.
		GiocatoreRubasoldi scriptGiocatore = Oggetto(radice, "Giocatore" + giocatore, new Vector3(0, y + Mathf.Sign(y) * 0.8f)).AddComponent<GiocatoreRubasoldi>();
		scriptGiocatore.giocatore = giocatore;
		scriptGiocatore.crescitaCassaforte = 0.02f;
		GameObject cassaforte = Oggetto(radice, "Cassaforte" + giocatore, new Vector3(0, y));
		BoxCollider2D trigger = cassaforte.AddComponent<BoxCollider2D>();
		trigger.size = new Vector2(2.4f, 1.2f);
		trigger.isTrigger = true;
		Cassaforte scriptCassaforte = cassaforte.AddComponent<Cassaforte>();
		scriptCassaforte.giocatore = scriptGiocatore;
		scriptCassaforte.controllerLivello = controller;
		scriptCassaforte.suonoSoldi = Suono("soldi");
		scriptCassaforte.meshCassaforte = Oggetto(cassaforte, "Mesh", cassaforte.transform.position);
		scriptCassaforte.meshCassaforte.AddComponent<SpriteRenderer>();
		// The controller keeps the safe by colour; any player other than red counts as blue.
		if (giocatore == Giocatore.ROSSO)
			controller.cassaforteRossa = scriptCassaforte;
		else
			controller.cassaforteBlu = scriptCassaforte;
		return scriptGiocatore;
	}

	/// <summary>A coin (round) or a banknote (a strip that tears), as an inactive template: a claw drags it by its body.</summary>
	static GameObject Soldo(GameObject radice, ControllerRubasoldi controller, string nome, int valore, bool banconota, GameObject strappata)
	{
		// Built inactive, so nothing on the template runs until a copy is turned on.
		GameObject soldo = Oggetto(radice, nome, Vector3.zero);
		soldo.SetActive(false);
		Moneta moneta = soldo.AddComponent<Moneta>();
		moneta.valore = valore;
		moneta.nazione = controller.nazioni;
		// forma holds whichever collider was built, so Trascinabile gets the right one: a 1.2 by
		// 0.7 box for a banknote, or a circle of radius 0.35 for a coin.
		Collider2D forma;
		if (banconota)
		{
			BoxCollider2D rettangolo = soldo.AddComponent<BoxCollider2D>();
			rettangolo.size = new Vector2(1.2f, 0.7f);
			forma = rettangolo;
		}
		else
		{
			CircleCollider2D cerchio = soldo.AddComponent<CircleCollider2D>();
			cerchio.radius = 0.35f;
			forma = cerchio;
		}
		Rigidbody2D corpo = soldo.AddComponent<Rigidbody2D>();
		// Kinematic with no gravity, so the body moves only when code sets it, never through
		// forces or collisions.
		corpo.isKinematic = true;
		corpo.gravityScale = 0;
		soldo.AddComponent<Touchable>();
		Trascinabile trascinabile = soldo.AddComponent<Trascinabile>();
		trascinabile.velocita = 10;
		trascinabile.isBanconota = banconota;
		trascinabile.prefabBanconotaStrappata = strappata;
		// Coins get no tear sound.
		trascinabile.suonoStrappo = banconota ? Suono("strappo") : null;
		trascinabile.controllerLivello = controller;
		trascinabile.colliderOggetto = forma;
		trascinabile.mesh = Oggetto(soldo, "Mesh", Vector3.zero).transform;
		trascinabile.spriteRenderer = trascinabile.mesh.gameObject.AddComponent<SpriteRenderer>();
		return soldo;
	}
}

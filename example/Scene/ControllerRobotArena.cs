using UnityEngine;

public static partial class ScenaGioco
{
	static readonly bool robotArena = Registra(nameof(ControllerRobotArena), -1, CreaRobotArena);

	/// <summary>
	/// Robot arena: a floor 5 wide and 8.8 long inside its walls, red's robot at (-1.4, -1) and
	/// blue's at (1.4, 1), spots no hazard reaches; the five blade places at (±1.4, ±2.4) and
	/// (0, 0), each with its safe zone (0.8 across); the six turret places at (±2.2, ±4.1) and
	/// (0, ±4.1), and the six facings: up, down, and along the two diagonals from corner to
	/// corner either way. The hazards are pools of templates under an inactive holder: the blade,
	/// the laser turret (its beam a trigger that grows along the turret's forward) and the cannon
	/// with its shell.
	/// </summary>
	public static void CreaRobotArena()
	{
		GameObject radice = Radice(nameof(ControllerRobotArena));
		Telecamera(radice, 5);
		Oggetto(radice, "Pavimento", new Vector3(0, 0, 1)).AddComponent<SpriteRenderer>();
		Bordo(radice, "BordoSinistro", new Vector2(-3, 0), new Vector2(1, 10.8f));
		Bordo(radice, "BordoDestro", new Vector2(3, 0), new Vector2(1, 10.8f));
		Bordo(radice, "BordoAlto", new Vector2(0, 4.9f), new Vector2(7, 1));
		Bordo(radice, "BordoBasso", new Vector2(0, -4.9f), new Vector2(7, 1));

		ControllerRobotArena controller = Oggetto(radice, "Controller", Vector3.zero).AddComponent<ControllerRobotArena>();
		controller.punteggioPerVincere = 3;
		controller.differenzaDiPunteggioPerEstremiDifficolta = 2;
		controller.intervalloDifficoltaEasy = new Vector2(0, 0.3f);
		controller.intervalloDifficoltaMedium = new Vector2(0.3f, 0.6f);
		controller.intervalloDifficoltaHard = new Vector2(0.6f, 1);
		controller.durataRoundMinima = 5;
		controller.durataRoundMassima = 7;
		controller.durataPausaMinima = 1.5f;
		controller.durataPausaMassima = 2.5f;
		controller.proiettili = Oggetto(radice, "Proiettili", Vector3.zero).transform;

		controller.posizioneLamaRotanteAltoSinistra = Oggetto(radice, "LamaAltoSinistra", new Vector3(-1.4f, 2.4f)).transform;
		controller.posizioneLamaRotanteAltoDestra = Oggetto(radice, "LamaAltoDestra", new Vector3(1.4f, 2.4f)).transform;
		controller.posizioneLamaRotanteBassoSinistra = Oggetto(radice, "LamaBassoSinistra", new Vector3(-1.4f, -2.4f)).transform;
		controller.posizioneLamaRotanteBassoDestra = Oggetto(radice, "LamaBassoDestra", new Vector3(1.4f, -2.4f)).transform;
		controller.posizioneLamaRotanteCentrale = Oggetto(radice, "LamaCentrale", Vector3.zero).transform;
		controller.listaSafeZone = new System.Collections.Generic.List<ControllerRobotArena.SafeZone>();
		foreach (Transform posizione in new[] { controller.posizioneLamaRotanteAltoSinistra, controller.posizioneLamaRotanteAltoDestra, controller.posizioneLamaRotanteBassoSinistra, controller.posizioneLamaRotanteBassoDestra, controller.posizioneLamaRotanteCentrale })
		{
			GameObject zona = Oggetto(radice, "SafeZone", new Vector3(posizione.position.x, posizione.position.y, 0.5f));
			zona.transform.localScale = Vector3.one * 0.8f;
			zona.AddComponent<SpriteRenderer>().color = Color.green;
			controller.listaSafeZone.Add(new ControllerRobotArena.SafeZone { sicura = true, posizione = zona.transform });
		}

		controller.posizioneTorrettaAltoSinistra = Oggetto(radice, "TorrettaAltoSinistra", new Vector3(-2.2f, 4.1f)).transform;
		controller.posizioneTorrettaAltoDestra = Oggetto(radice, "TorrettaAltoDestra", new Vector3(2.2f, 4.1f)).transform;
		controller.posizioneTorrettaBassoSinistra = Oggetto(radice, "TorrettaBassoSinistra", new Vector3(-2.2f, -4.1f)).transform;
		controller.posizioneTorrettaBassoDestra = Oggetto(radice, "TorrettaBassoDestra", new Vector3(2.2f, -4.1f)).transform;
		controller.posizioneTorrettaAltoCentro = Oggetto(radice, "TorrettaAltoCentro", new Vector3(0, 4.1f)).transform;
		controller.posizioneTorrettaBassoCentro = Oggetto(radice, "TorrettaBassoCentro", new Vector3(0, -4.1f)).transform;
		controller.rotazioneTorrettaLookUp = GuardaRobotArena(radice, "LookUp", new Vector2(0, 1));
		controller.rotazioneTorrettaLookDown = GuardaRobotArena(radice, "LookDown", new Vector2(0, -1));
		controller.rotazioneTorrettaLookDownRight = GuardaRobotArena(radice, "LookDownRight", new Vector2(4.4f, -8.2f));
		controller.rotazioneTorrettaLookUpRight = GuardaRobotArena(radice, "LookUpRight", new Vector2(4.4f, 8.2f));
		controller.rotazioneTorrettaLookUpLeft = GuardaRobotArena(radice, "LookUpLeft", new Vector2(-4.4f, 8.2f));
		controller.rotazioneTorrettaLookDownLeft = GuardaRobotArena(radice, "LookDownLeft", new Vector2(-4.4f, -8.2f));

		// The prefabs sit under an inactive holder, so their copies come out active.
		GameObject prefabs = Oggetto(radice, "Prefabs", Vector3.zero);
		prefabs.SetActive(false);
		controller.poolLameRotanti = Pool(radice, "PoolLameRotanti", LamaRobotArena(prefabs, controller), 0);
		controller.poolLaser = Pool(radice, "PoolLaser", LaserRobotArena(prefabs, controller), 0);
		controller.poolCannoni = Pool(radice, "PoolCannoni", CannoneRobotArena(prefabs, controller), 0);

		controller.robotRosso = RobotRobotArena(radice, controller, Giocatore.ROSSO, new Vector3(-1.4f, -1));
		controller.robotBlu = RobotRobotArena(radice, controller, Giocatore.BLU, new Vector3(1.4f, 1));
		radice.SetActive(true);
	}

	/// <summary>A facing of the turrets: their forward that way on the floor, their up toward the camera.</summary>
	static Transform GuardaRobotArena(GameObject radice, string nome, Vector2 verso)
	{
		Transform rotazione = Oggetto(radice, nome, Vector3.zero).transform;
		rotazione.rotation = Quaternion.LookRotation(verso, Vector3.back);
		return rotazione;
	}

	/// <summary>A spinning blade: its hub and bolt, the blades (a trigger 0.7 round) and their shadows.</summary>
	static GameObject LamaRobotArena(GameObject prefabs, ControllerRobotArena controller)
	{
		GameObject oggetto = Oggetto(prefabs, "LamaRotante", Vector3.zero);
		LamaRotante lama = oggetto.AddComponent<LamaRotante>();
		lama.controller = controller;
		lama.velocitaMassima = 720;
		lama.velocitaInizioRotazione = 1440;
		lama.velocitaUscitaLame = 2;
		lama.offsetOmbra = new Vector3(0.1f, -0.1f, 0.1f);
		lama.ombra = Parte(oggetto, "Ombra", Vector3.zero);
		lama.ombraBullone = Parte(oggetto, "OmbraBullone", Vector3.zero);
		lama.ombraLame = Parte(oggetto, "OmbraLame", Vector3.zero);
		lama.lame = Parte(oggetto, "Lame", Vector3.zero);
		CircleCollider2D taglio = lama.lame.gameObject.AddComponent<CircleCollider2D>();
		taglio.radius = 0.7f;
		taglio.isTrigger = true;
		Parte(oggetto, "Bullone", Vector3.zero);
		lama.suonoEstrazione = Suono("estrazione");
		lama.suonoGirata = oggetto.AddComponent<AudioSource>();
		lama.suonoGirata.clip = Suono("girata");
		return oggetto;
	}

	/// <summary>
	/// A laser turret: the beam along its forward (z), 0.3 wide, up to 9.4 long, whose trigger
	/// lies on the floor, its end ball, the entry and exit clips, sounds and particles.
	/// </summary>
	static GameObject LaserRobotArena(GameObject prefabs, ControllerRobotArena controller)
	{
		GameObject oggetto = Oggetto(prefabs, "TorrettaLaser", Vector3.zero);
		Parte(oggetto, "Torretta", Vector3.zero);
		TorrettaLaser laser = oggetto.AddComponent<TorrettaLaser>();
		laser.controller = controller;
		laser.scalaMassimaRaggio = 9.4f;
		laser.velocitaAccensione = 0.3f;
		laser.tempoSpento = 1.5f;
		laser.tempoAcceso = 2.5f;
		laser.curvaAnimazioneEntrataRaggio = AnimationCurve.Linear(0, 0, 1, 1);
		laser.curvaAnimazioneUscitaRaggio = AnimationCurve.Linear(0, 1, 1, 0);
		laser.raggio = new GameObject("Raggio").transform;
		laser.raggio.SetParent(oggetto.transform, false);
		laser.raggio.localScale = new Vector3(1, 1, 0.01f);
		// The beam's sprite and trigger turned onto the floor: their length (y) along the beam.
		GameObject fascio = Parte(laser.raggio.gameObject, "Fascio", Vector3.zero).gameObject;
		fascio.transform.localRotation = Quaternion.Euler(90, 0, 0);
		BoxCollider2D collider = fascio.AddComponent<BoxCollider2D>();
		collider.size = new Vector2(0.3f, 1);
		collider.offset = new Vector2(0, 0.5f);
		collider.isTrigger = true;
		laser.pallinaFinale = Parte(oggetto, "PallinaFinale", Vector3.zero);
		laser.posizioneFinaleRaggio = new GameObject("PosizioneFinaleRaggio").transform;
		laser.posizioneFinaleRaggio.SetParent(oggetto.transform, false);
		laser.posizioneFinaleRaggio.localPosition = new Vector3(0, 0, 9.4f);
		laser.animazione = oggetto.AddComponent<Animation>();
		laser.animazioneEntrata = new AnimationClip { name = "Entrata", length = 0.5f };
		laser.animazioneUscita = new AnimationClip { name = "Uscita", length = 0.5f };
		laser.particelle = oggetto.AddComponent<ParticleSystem>();
		laser.suonoShot = Suono("laser");
		laser.suonoRicarica = Suono("ricarica");
		laser.suonoLoop = oggetto.AddComponent<AudioSource>();
		laser.suonoLoop.clip = Suono("ronzio");
		return oggetto;
	}

	/// <summary>
	/// A cannon turret: its mesh, the firing part, the muzzle 0.4 ahead on its forward and the
	/// shell (a trigger 0.15 round with its shadow, 6 a second), which it fires 1.5 s after it
	/// comes on.
	/// </summary>
	static GameObject CannoneRobotArena(GameObject prefabs, ControllerRobotArena controller)
	{
		GameObject proiettile = Oggetto(prefabs, "Proiettile", Vector3.zero);
		proiettile.AddComponent<SpriteRenderer>();
		CircleCollider2D colpo = proiettile.AddComponent<CircleCollider2D>();
		colpo.radius = 0.15f;
		colpo.isTrigger = true;
		ProiettileTorrettaCannone scriptProiettile = proiettile.AddComponent<ProiettileTorrettaCannone>();
		scriptProiettile.velocita = 6;
		scriptProiettile.offset = new Vector3(0.1f, -0.1f, 0.1f);
		scriptProiettile.ombra = Parte(proiettile, "Ombra", Vector3.zero);

		GameObject oggetto = Oggetto(prefabs, "TorrettaCannone", Vector3.zero);
		TorrettaCannone cannone = oggetto.AddComponent<TorrettaCannone>();
		cannone.controller = controller;
		cannone.sogliaSparo = 1.5f;
		cannone.mesh = Parte(oggetto, "Mesh", Vector3.zero);
		cannone.sparatore = Parte(oggetto, "Sparatore", Vector3.zero).gameObject;
		cannone.boccaCannone = new GameObject("BoccaCannone").transform;
		cannone.boccaCannone.SetParent(oggetto.transform, false);
		cannone.boccaCannone.localPosition = new Vector3(0, 0, 0.4f);
		cannone.prefabProiettile = proiettile;
		cannone.suonoCannone = Suono("cannone");
		return oggetto;
	}

	/// <summary>
	/// A robot: a round body of radius 0.4 without gravity, its arrow and tracks, sparks
	/// and sounds; 3 lives, a second of invulnerability after a hit.
	/// </summary>
	static Robot RobotRobotArena(GameObject radice, ControllerRobotArena controller, Giocatore giocatore, Vector3 posizione)
	{
		GameObject corpo = Oggetto(radice, "Robot" + giocatore, posizione);
		corpo.AddComponent<SpriteRenderer>().color = giocatore == Giocatore.ROSSO ? Color.red : Color.blue;
		corpo.AddComponent<CircleCollider2D>().radius = 0.4f;
		Rigidbody2D rigidbody = corpo.AddComponent<Rigidbody2D>();
		rigidbody.gravityScale = 0;
		Robot robot = corpo.AddComponent<Robot>();
		robot.giocatore = giocatore;
		robot.controller = controller;
		robot.myRigid = rigidbody;
		robot.vita = 3;
		robot.velocita = 4;
		robot.velocitaAlternativa = 4;
		robot.velocitaMassima = 4;
		robot.raggioStupidita = 0.5f;
		robot.tempoInvulnerabilita = 1;
		robot.tempoSpinta = 0.3f;
		robot.potenzaSpinta = 4;
		robot.direzione = Parte(corpo, "Direzione", Vector3.zero);
		robot.cingoli = Parte(corpo, "Cingoli", Vector3.zero);
		corpo.AddComponent<PartiDaColorare>();
		robot.particelleScintille = corpo.AddComponent<ParticleSystem>();
		robot.suoniRobot = new[] { Suono("robot") };
		return robot;
	}
}

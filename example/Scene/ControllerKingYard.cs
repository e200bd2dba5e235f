using System.Linq;
using UnityEngine;

public static partial class ScenaGioco
{
	static readonly bool kingYard = Registra(nameof(ControllerKingYard), -1, CreaKingYard);

	/// <summary>
	/// King Yard seen from above: red's child at (-2, -2.5) and blue's at (2, 2.5), the corners of
	/// the garden they may not leave (the controller reckons it from them, padded by their radius of
	/// 0.5); the crown on the divider at the centre; the mud at (-2, 0); three tufts of grass along
	/// the divider's right and the lawnmower at (2.2, -1.2), under one lawn; the energy drink, moving
	/// among three places; the camera following the crown; each player's joystick across the bottom
	/// (red, y -4.2) or the top (blue, y 4.2) of the screen, on an overlay canvas whose units are the
	/// screen's pixels. The match (Partita) and the map's music are there for the end.
	/// </summary>
	public static void CreaKingYard()
	{
		GameObject radice = Radice(nameof(ControllerKingYard));
		Camera telecamera = Telecamera(radice, 5);
		Oggetto(radice, "Giardino", new Vector3(0, 0, 1)).AddComponent<SpriteRenderer>();
		ControllerKingYard controller = Oggetto(radice, "Controller", Vector3.zero).AddComponent<ControllerKingYard>();
		controller.punteggioPerVincere = 1;
		controller.differenzaDiPunteggioPerEstremiDifficolta = 2;
		controller.intervalloDifficoltaEasy = new Vector2(0.3f, 0.5f);
		controller.intervalloDifficoltaMedium = new Vector2(0.5f, 0.75f);
		controller.intervalloDifficoltaHard = new Vector2(0.75f, 1);
		controller.tempoEnergyDrink = 5;
		controller.tempoInvincibilita = 3;
		controller.telecamera = telecamera;
		controller.areaClampGiardino = Oggetto(radice, "AreaClampGiardino", Vector3.zero).AddComponent<Box>();
		controller.areaClampGiardino.tipoBox = Box.TipoBox.Vertici;
		controller.divisore = Oggetto(radice, "Divisore", Vector3.zero).transform;

		controller.corona = TransizioneKingYard(radice, "Corona", Vector3.zero);
		controller.corona.tag = "Corona";
		controller.corona.gameObject.AddComponent<PowerUpYard>().tipoPowerUp = PowerUpYard.TipoPowerUp.Corona;
		TriggerKingYard(controller.corona.gameObject, new Vector2(1.2f, 1.2f));

		controller.energyDrink = TransizioneKingYard(radice, "EnergyDrink", new Vector3(-2.5f, 2));
		controller.energyDrink.gameObject.AddComponent<PowerUpYard>().tipoPowerUp = PowerUpYard.TipoPowerUp.EnergyDrink;
		TriggerKingYard(controller.energyDrink.gameObject, new Vector2(0.5f, 0.5f));
		controller.posizioniEnergyDrink = new[] { new Vector3(-2.5f, 2), new Vector3(2.5f, -2), new Vector3(2.5f, -0.5f) }
			.Select((posizione, i) => Oggetto(radice, "PosizioneEnergyDrink" + i, posizione).transform).ToArray();
		controller.isEnergyDrinkAttivo = true;

		GameObject fango = Oggetto(radice, "Fango", new Vector3(-2, 0));
		fango.tag = "venom";
		fango.AddComponent<SpriteRenderer>();
		fango.AddComponent<PowerUpYard>().tipoPowerUp = PowerUpYard.TipoPowerUp.Fango;
		TriggerKingYard(fango, new Vector2(1.2f, 0.8f));

		GameObject prato = Oggetto(radice, "Prato", Vector3.zero);
		for (int i = 0; i < 3; i++)
		{
			GameObject erba = Oggetto(prato, "Erba" + i, new Vector3(0.8f + 0.6f * i, 0));
			erba.tag = "Erba";
			erba.AddComponent<SpriteRenderer>();
			TriggerKingYard(erba, new Vector2(0.4f, 0.4f));
		}
		GameObject tagliaerba = Oggetto(prato, "Tagliaerba", new Vector3(2.2f, -1.2f));
		tagliaerba.tag = "TagliaErba";
		tagliaerba.AddComponent<SpriteRenderer>();
		tagliaerba.AddComponent<PowerUpYard>().tipoPowerUp = PowerUpYard.TipoPowerUp.Tagliaerba;
		TriggerKingYard(tagliaerba, new Vector2(0.6f, 0.4f));
		Box areaTagliaerba = Oggetto(tagliaerba, "AreaTagliaerba", tagliaerba.transform.position).AddComponent<Box>();
		areaTagliaerba.tipoBox = Box.TipoBox.Vertici;
		areaTagliaerba.size = new Vector2(0.6f, 0.4f);
		areaTagliaerba.offset = Vector2.zero;
		controller.tagliaErba = tagliaerba.transform;

		GameObject canvas = new GameObject("Canvas", typeof(RectTransform));
		canvas.transform.SetParent(radice.transform, false);
		((RectTransform)canvas.transform).sizeDelta = new Vector2(Screen.width, Screen.height);
		canvas.transform.position = new Vector3(Screen.width / 2f, Screen.height / 2f);
		Canvas canvasUI = canvas.AddComponent<Canvas>();
		controller.giocatoreRosso = BambinoKingYard(radice, Giocatore.ROSSO, new Vector3(-2, -2.5f), JoystickSchermo(canvasUI, telecamera, Giocatore.ROSSO, -4.2f, 2 * (5 - 4.2f), 0.8f));
		controller.giocatoreBlu = BambinoKingYard(radice, Giocatore.BLU, new Vector3(2, 2.5f), JoystickSchermo(canvasUI, telecamera, Giocatore.BLU, 4.2f, 2 * (5 - 4.2f), 0.8f));

		TelecameraFollow segui = telecamera.gameObject.AddComponent<TelecameraFollow>();
		segui.velocitaLerp = 1;
		segui.coordinataZ = -10;
		segui.target = controller.corona.transform;
		segui.raggioTelecameraObject = Oggetto(telecamera.gameObject, "RaggioTelecamera", new Vector3(2.8f, 0, -10)).transform;
		segui.controller = controller;

		GameObject partita = Oggetto(radice, "Partita", Vector3.zero);
		partita.AddComponent<Partita>();
		AudioSource musica = Oggetto(radice, "MusicaMappa", Vector3.zero).AddComponent<AudioSource>();
		musica.clip = Suono("musica");
		musica.loop = true;
		musica.Play();
		musica.gameObject.AddComponent<MusicaMappa>();
		radice.SetActive(true);
	}

	/// <summary>
	/// A child of the yard: its body (no gravity, drag 5) and player with the CPU that may drive it,
	/// its radius's marker (1 across), its sweat and the crown on its head; under it
	/// the running character (a trigger 0.7 across, its mesh, eyes and head), driven by the joystick
	/// given.
	/// </summary>
	static GiocatoreKingYard BambinoKingYard(GameObject radice, Giocatore giocatore, Vector3 posizione, JoystickMobile joystick)
	{
		GameObject oggetto = Oggetto(radice, "Giocatore" + giocatore, posizione);
		Rigidbody2D corpo = oggetto.AddComponent<Rigidbody2D>();
		corpo.gravityScale = 0;
		corpo.drag = 5;
		GiocatoreKingYard bambino = oggetto.AddComponent<GiocatoreKingYard>();
		bambino.giocatore = giocatore;
		bambino.raggioGiocatore = 0.5f;
		bambino.modificatoreRallentamento = 0.5f;
		bambino.tempoRallentamento = 8;
		bambino.modificatoreVelocita = 1.5f;
		bambino.tempoVelocita = 4;
		bambino.distanzaMassimaPerPrendereEnergyDrinkCPU = 2;
		bambino.potenzaDannoGiocatore = 0.1f;
		bambino.potenzaDannoTagliaErba = 0.1f;
		bambino.scriptCPU = oggetto.AddComponent<PersonaggioCPU>();
		bambino.scriptCPU.angoloErroreMassimo = 15;
		Oggetto(oggetto, "RaggioGiocatore", posizione);
		bambino.particelleSudore = Oggetto(oggetto, "Sudore", posizione).AddComponent<ParticleSystem>();
		bambino.coronaInTesta = TransizioneKingYard(oggetto, "CoronaInTesta", posizione + new Vector3(0, 0.3f));
		bambino.suonoColpito = Suono("colpito");
		bambino.suonoCoronaPresa = Suono("coronaPresa");
		bambino.suonoVelocita = Suono("velocita");
		bambino.suonoTic = Suono("tic");
		bambino.suoniFango = new[] { Suono("fango") };

		GameObject figura = Oggetto(oggetto, "Personaggio", posizione);
		TriggerKingYard(figura, new Vector2(0.7f, 0.7f));
		Personaggio personaggio = figura.AddComponent<Personaggio>();
		personaggio.giocatore = giocatore;
		personaggio.modificatoreVelocita = 1;
		personaggio.velocitaCorsa = 20;
		personaggio.lerpRotazione = 10;
		personaggio.velocitaMassima = 5;
		personaggio.potenzaSpallata = 2;
		personaggio.passiRumorosi = true;
		personaggio.volumePassiMassimo = 1;
		personaggio.suonoPassi = figura.AddComponent<AudioSource>();
		personaggio.suonoPassi.clip = Suono("passi");
		personaggio.suonoPassi.loop = true;
		personaggio.mesh = Oggetto(figura, "Mesh", posizione).transform;
		personaggio.animazione = figura.AddComponent<Animation>();
		personaggio.animazioneIdle = new AnimationClip { name = "Idle" };
		personaggio.animazioneCorsa = new AnimationClip { name = "Corsa" };
		personaggio.velocitaAnimazioneCorsa = 1.5f;
		personaggio.coloreRosso = Color.red;
		personaggio.coloreBlu = Color.blue;
		personaggio.partiDaColorare = new[] { personaggio.mesh.gameObject.AddComponent<SpriteRenderer>() };
		personaggio.occhi = Oggetto(figura, "Occhi", posizione).transform;
		personaggio.testa = Oggetto(figura, "Testa", posizione + new Vector3(0, 0.3f)).transform;
		figura.AddComponent<PersonaggioPlayer>().joystick = joystick;
		bambino.personaggio = personaggio;
		return bambino;
	}

	/// <summary>A blank sprite there that shows and hides at once.</summary>
	static Transizione TransizioneKingYard(GameObject padre, string nome, Vector3 posizione)
	{
		GameObject oggetto = Oggetto(padre, nome, posizione);
		oggetto.AddComponent<SpriteRenderer>();
		Transizione transizione = oggetto.AddComponent<Transizione>();
		transizione.animazioneEntrata = new Transizione.AnimazioneCompleta { opacita = new Transizione.AnimazioneOpacita() };
		transizione.animazioneUscita = new Transizione.AnimazioneCompleta { opacita = new Transizione.AnimazioneOpacita() };
		return transizione;
	}

	static void TriggerKingYard(GameObject oggetto, Vector2 dimensione)
	{
		BoxCollider2D trigger = oggetto.AddComponent<BoxCollider2D>();
		trigger.size = dimensione;
		trigger.isTrigger = true;
	}
}

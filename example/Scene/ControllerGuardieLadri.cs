using System.Linq;
using UnityEngine;

public static partial class ScenaGioco
{
	static readonly bool guardieLadri = Registra(nameof(ControllerGuardieLadri), -1, CreaGuardieLadri);

	/// <summary>
	/// Cops and robbers, seen from above: a yard walled at x ±2.6 and y ±4.6, two boxes in it at
	/// (-1.2, 0.8) and (1.2, -0.8) on the obstacles' layer, each with its shadow that turns away from
	/// the guard; eight coin spots, blue's character starting on the first, (0, 3.5), facing down, and
	/// red's on the fifth, (0, -3.5), facing up. Red is the guard in the first match and blue the
	/// thief; matches of 30 seconds, a coin every 3 seconds and the banknote at the 15th; five
	/// points win. The fader covers the camera; the countdown's text is at the left of the middle.
	/// </summary>
	public static void CreaGuardieLadri()
	{
		GameObject radice = Radice(nameof(ControllerGuardieLadri));
		Telecamera(radice, 5);
		Oggetto(radice, "Sfondo", new Vector3(0, 0, 1)).AddComponent<SpriteRenderer>();

		ControllerGuardieLadri controller = Oggetto(radice, "Controller", Vector3.zero).AddComponent<ControllerGuardieLadri>();
		controller.punteggioPerVincere = 5;
		controller.differenzaDiPunteggioPerEstremiDifficolta = 3;
		controller.intervalloDifficoltaEasy = new Vector2(0.5f, 0.7f);
		controller.intervalloDifficoltaMedium = new Vector2(0.7f, 0.85f);
		controller.intervalloDifficoltaHard = new Vector2(0.85f, 1);
		controller.durataPartita = 30;
		controller.sogliaSpawnMoneta = 3;
		controller.suonoCatturato = Suono("catturato");
		controller.scrittaSecondi = Oggetto(radice, "ScrittaSecondi", new Vector3(-2, 0)).AddComponent<TMPro.TextMeshPro>();
		controller.fader = Oggetto(radice, "Fader", new Vector3(0, 0, -1));
		controller.fader.transform.localScale = new Vector3(12, 12, 1);
		controller.fader.AddComponent<SpriteRenderer>().color = new Color(0, 0, 0, 0);
		controller.fader.SetActive(false);

		SKCell.ControllerSuoni suoni = Oggetto(radice, "ControllerSuoni", Vector3.zero).AddComponent<SKCell.ControllerSuoni>();
		suoni.suoni = Enumerable.Range(0, 33).Select(i => Suono("suono" + i)).ToArray();
		Oggetto(radice, "ControllerQualitaSchermo", Vector3.zero).AddComponent<SKCell.ControllerQualitaSchermo>();

		Bordo(radice, "Muro", new Vector2(-2.6f, 0), new Vector2(0.4f, 9.6f));
		Bordo(radice, "Muro", new Vector2(2.6f, 0), new Vector2(0.4f, 9.6f));
		Bordo(radice, "Muro", new Vector2(0, -4.6f), new Vector2(5.6f, 0.4f));
		Bordo(radice, "Muro", new Vector2(0, 4.6f), new Vector2(5.6f, 0.4f));

		controller.postiSpawnMoneta = new[]
		{
			new Vector3(0, 3.5f), new Vector3(-1.6f, 2), new Vector3(1.6f, 2), new Vector3(-1.8f, 0),
			new Vector3(0, -3.5f), new Vector3(1.8f, 0), new Vector3(-1.6f, -2), new Vector3(1.6f, -2)
		}.Select((posizione, i) => Oggetto(radice, "PostoMoneta" + i, posizione).transform).ToArray();

		controller.poolMonete = Pool(radice, "Monete", MonetaGuardieLadri(radice, "Moneta"), 6);
		controller.poolBanconote = Pool(radice, "Banconote", MonetaGuardieLadri(radice, "Banconota"), 2);

		controller.personaggioRosso = CorridoreGuardieLadri(radice, controller, Giocatore.ROSSO, controller.postiSpawnMoneta[4].position);
		controller.personaggioBlu = CorridoreGuardieLadri(radice, controller, Giocatore.BLU, controller.postiSpawnMoneta[0].position);
		int layerOstacoli = LayerMask.NameToLayer("OstacoliGuardieLadri");
		controller.personaggioRosso.raycastLayerMask = controller.personaggioBlu.raycastLayerMask = 1 << layerOstacoli;
		controller.ostacoli = new[]
		{
			OstacoloGuardieLadri(radice, new Vector2(-1.2f, 0.8f), layerOstacoli, controller.personaggioRosso.transform),
			OstacoloGuardieLadri(radice, new Vector2(1.2f, -0.8f), layerOstacoli, controller.personaggioRosso.transform)
		};
		radice.SetActive(true);
	}

	/// <summary>A box that stops the runners and the torch's light, and its shadow, which turns to the guard.</summary>
	static LookAt OstacoloGuardieLadri(GameObject radice, Vector2 centro, int layer, Transform guardia)
	{
		GameObject ostacolo = Oggetto(radice, "Ostacolo", centro);
		ostacolo.layer = layer;
		ostacolo.AddComponent<BoxCollider2D>().size = new Vector2(0.8f, 0.8f);
		ostacolo.AddComponent<SpriteRenderer>();
		GameObject ombra = Oggetto(ostacolo, "Ombra", centro);
		ombra.AddComponent<SpriteRenderer>();
		LookAt lookAt = ombra.AddComponent<LookAt>();
		lookAt.target = guardia;
		lookAt.asseLocalUp = Asse.Z;
		lookAt.z = true;
		return lookAt;
	}

	/// <summary>The template of a coin or banknote: a round trigger of radius 0.25, kept off.</summary>
	static GameObject MonetaGuardieLadri(GameObject radice, string nome)
	{
		GameObject moneta = Oggetto(radice, nome, Vector3.zero);
		CircleCollider2D collider = moneta.AddComponent<CircleCollider2D>();
		collider.radius = 0.25f;
		collider.isTrigger = true;
		moneta.AddComponent<SpriteRenderer>();
		moneta.SetActive(false);
		return moneta;
	}

	/// <summary>
	/// A character: a round body of radius 0.3 that floats, its body, arms, legs, sleeves and hat; its arm
	/// (on the guard's or the thief's shoulder) with the torch and the beam, a trigger 1.4 wide from
	/// 0.3 to 3.3 ahead of it; the bag of money, the sweat and the trembling sound. Red's faces up,
	/// blue's down. Red is the guard, blue the thief.
	/// </summary>
	static PersonaggioGuardieLadri CorridoreGuardieLadri(GameObject radice, ControllerGuardieLadri controller, Giocatore giocatore, Vector3 posizione)
	{
		GameObject oggetto = Oggetto(radice, "Personaggio" + giocatore, posizione);
		oggetto.AddComponent<CircleCollider2D>().radius = 0.3f;
		oggetto.AddComponent<Rigidbody2D>().gravityScale = 0;

		PersonaggioGuardieLadri personaggio = oggetto.AddComponent<PersonaggioGuardieLadri>();
		personaggio.controller = controller;
		personaggio.ruolo = giocatore == Giocatore.ROSSO ? PersonaggioGuardieLadri.TipoGuardieLadri.Guardia : PersonaggioGuardieLadri.TipoGuardieLadri.Ladro;
		personaggio.velocitaMassimaGuardia = 2.8f;
		personaggio.velocitaGuardia = 12;
		personaggio.velocitaMassimaLadro = 2.5f;
		personaggio.velocitaLadro = 12;
		personaggio.sogliaFugaDallaGuardia = 1.5f;
		personaggio.coloreGuardia = new Color(0.2f, 0.3f, 0.8f);
		personaggio.coloreLadro = new Color(0.3f, 0.3f, 0.3f);
		personaggio.cappelloGuardia = new Sprite { name = "CappelloGuardia" };
		personaggio.cappelloLadro = new Sprite { name = "CappelloLadro" };
		personaggio.manicaGuardia = new Sprite { name = "ManicaGuardia" };
		personaggio.manicaLadro = new Sprite { name = "ManicaLadro" };
		personaggio.rendererBusto = ParteGuardieLadri(oggetto, "Busto", posizione);
		personaggio.rendererCappello = ParteGuardieLadri(oggetto, "Cappello", posizione);
		personaggio.rendererBraccioDestro = ParteGuardieLadri(oggetto, "BraccioDestro", posizione + new Vector3(0.25f, 0));
		personaggio.rendererBraccioSinistro = ParteGuardieLadri(oggetto, "BraccioSinistro", posizione - new Vector3(0.25f, 0));
		personaggio.rendererGambaDestra = ParteGuardieLadri(oggetto, "GambaDestra", posizione + new Vector3(0.1f, -0.2f));
		personaggio.rendererGambaSinistra = ParteGuardieLadri(oggetto, "GambaSinistra", posizione + new Vector3(-0.1f, -0.2f));
		personaggio.rendererManiche = new[]
		{
			ParteGuardieLadri(personaggio.rendererBraccioDestro.gameObject, "Manica", posizione + new Vector3(0.25f, 0)),
			ParteGuardieLadri(personaggio.rendererBraccioSinistro.gameObject, "Manica", posizione - new Vector3(0.25f, 0))
		};
		personaggio.saccoSoldi = ParteGuardieLadri(oggetto, "SaccoSoldi", posizione + new Vector3(0, -0.3f)).gameObject;

		personaggio.attaccoBraccioGuardia = Oggetto(oggetto, "AttaccoBraccioGuardia", posizione + new Vector3(0.25f, 0.1f)).transform;
		personaggio.attaccoBraccioLadro = Oggetto(oggetto, "AttaccoBraccioLadro", posizione + new Vector3(-0.25f, 0.1f)).transform;
		personaggio.braccio = Oggetto(oggetto, "Braccio", posizione).transform;
		personaggio.braccio.up = giocatore == Giocatore.ROSSO ? Vector3.up : Vector3.down;
		personaggio.scriptCopiaAttributi = personaggio.braccio.gameObject.AddComponent<CopiaAttributi>();
		personaggio.scriptCopiaAttributi.posizione = true;
		personaggio.torcia = ParteGuardieLadri(personaggio.braccio.gameObject, "Torcia", posizione).gameObject;
		personaggio.fascioLuce = Oggetto(personaggio.braccio.gameObject, "FascioLuce", posizione);
		BoxCollider2D fascio = personaggio.fascioLuce.AddComponent<BoxCollider2D>();
		fascio.size = new Vector2(1.4f, 3);
		fascio.offset = new Vector2(0, 1.8f);
		fascio.isTrigger = true;
		personaggio.fascioLuce.AddComponent<SpriteRenderer>();

		personaggio.gocceSudore = Oggetto(oggetto, "GocceSudore", posizione).AddComponent<ParticleSystem>();
		personaggio.tremolio = oggetto.AddComponent<AudioSource>();
		personaggio.tremolio.clip = Suono("tremolio");
		personaggio.tremolio.loop = true;
		personaggio.suonoMonetaPresa = Suono("monetaPresa");
		return personaggio;
	}

	static SpriteRenderer ParteGuardieLadri(GameObject padre, string nome, Vector3 posizione)
	{
		return Oggetto(padre, nome, posizione).AddComponent<SpriteRenderer>();
	}
}

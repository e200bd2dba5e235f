using System.Linq;
using System.Reflection;
using UnityEngine;

public static partial class ScenaGioco
{
	static readonly bool diamante = Registra(nameof(ControllerDiamante), -1, CreaDiamante);

	/// <summary>
	/// The diamond heist, seen from above: the diamond (a ball 0.4 round on its own layer, with two
	/// rays) at the middle under its glass case, which lifts towards the camera (z -3); red's hand
	/// waits at (0, -3.5) and blue's at (0, 3.5), each reaching for the diamond when its player
	/// presses their half of the screen (blue's takes no finger against the CPU), and bringing it
	/// back beside its start. The case stays down between 1.5 and 3.5 seconds (the threshold is
	/// drawn again each frame, so it lifts soon after the least), up about as long; the first grab
	/// wins. The build has no win scene: indexSceneWin stays 0, which no builder registers, so a
	/// second after the win the game's scene empties, the Controller holding the winner.
	/// </summary>
	public static void CreaDiamante()
	{
		GameObject radice = Radice(nameof(ControllerDiamante));
		Camera telecamera = Telecamera(radice, 5);
		Oggetto(radice, "Tavolo", new Vector3(0, 0, 1)).AddComponent<SpriteRenderer>();

		ControllerDiamante controller = Oggetto(radice, "Controller", Vector3.zero).AddComponent<ControllerDiamante>();
		controller.punteggioPerVincere = 1;
		controller.differenzaDiPunteggioPerEstremiDifficolta = 1;
		controller.intervalloDifficoltaEasy = new Vector2(0.2f, 0.4f);
		controller.intervalloDifficoltaMedium = new Vector2(0.4f, 0.7f);
		controller.intervalloDifficoltaHard = new Vector2(0.7f, 1);
		controller.velocitaTogliTeca = 2;
		controller.velocitaMettiTeca = 2;
		controller.velocitaMassimaCPU = 3;
		controller.curvaAnimazioneTogliTeca = AnimationCurve.Linear(0, 0, 1, 1);
		controller.curvaAnimazioneMettiTeca = AnimationCurve.Linear(0, 0, 1, 1);
		controller.coloreTecaMessa = Color.black;
		controller.coloreTecaTolta = Color.grey;
		foreach (var (campo, valore) in new[] { ("sogliaMinimaAlzaTeca", 1.5f), ("sogliaMassimaAlzaTeca", 3.5f) })
			typeof(ControllerDiamante).GetField(campo, BindingFlags.Instance | BindingFlags.NonPublic).SetValue(controller, valore);
		controller.telecamera = telecamera;
		controller.suonoDiamantePreso = Suono("diamantePreso");
		controller.tecaSvegliata = SorgenteDiamante(controller.gameObject, "tecaSvegliata");
		controller.tecaRinchiusa = SorgenteDiamante(controller.gameObject, "tecaRinchiusa");

		GameObject gameManager = Oggetto(radice, "GameManager", Vector3.zero);
		GameManager scriptGameManager = gameManager.AddComponent<GameManager>();
		scriptGameManager.livelloCorrente = gameManager.AddComponent<Livello>();
		scriptGameManager.livelloCorrente.controllerLivello = controller;

		GameObject gemma = Oggetto(radice, "Diamante", Vector3.zero);
		gemma.layer = LayerMask.NameToLayer("Diamante");
		gemma.AddComponent<SphereCollider>().radius = 0.4f;
		gemma.AddComponent<SpriteRenderer>();
		controller.diamante = gemma.transform;
		controller.raggi = new[] { 0f, 90f }.Select(angolo =>
		{
			GameObject raggio = Oggetto(radice, "Raggio", new Vector3(0, 0, 0.5f));
			raggio.transform.eulerAngles = new Vector3(0, 0, angolo);
			raggio.AddComponent<SpriteRenderer>();
			return raggio.transform;
		}).ToArray();
		controller.teca = Oggetto(radice, "Teca", Vector3.zero);
		controller.teca.AddComponent<SpriteRenderer>();
		controller.posizioneTecaAlzata = Oggetto(radice, "PosizioneTecaAlzata", new Vector3(0, 0, -3)).transform;

		controller.manoRossa = ManoGiocatoreDiamante(radice, controller, Giocatore.ROSSO, -1);
		controller.manoBlu = ManoGiocatoreDiamante(radice, controller, Giocatore.BLU, 1);
		radice.SetActive(true);
	}

	/// <summary>
	/// A player's hand: its player's half of the screen (a trigger whose press is the hand's
	/// OnPress), the hand itself 3.5 from the middle, the point its reach ends at and the one it
	/// brings the diamond to, its player with their speaker and its sounds.
	/// </summary>
	static ManoDiamante ManoGiocatoreDiamante(GameObject radice, ControllerDiamante controller, Giocatore giocatore, float verso)
	{
		GameObject oggetto = Oggetto(radice, "Mano" + giocatore, new Vector3(0, 2.75f * verso));
		BoxCollider2D area = oggetto.AddComponent<BoxCollider2D>();
		area.size = new Vector2(6, 4.5f);
		area.isTrigger = true;
		area.enabled = giocatore == Giocatore.ROSSO || !Controller.Instance.CPU;
		oggetto.AddComponent<Touchable>();

		ManoDiamante mano = oggetto.AddComponent<ManoDiamante>();
		mano.giocatore = new GiocatoreDiamante { giocatore = giocatore, suono = oggetto.AddComponent<AudioSource>() };
		mano.velocitaPrendi = 0.3f;
		mano.curvaAnimazionePrendi = AnimationCurve.Linear(0, 0, 1, 1);
		mano.velocitaRitorna = 0.4f;
		mano.curvaAnimazioneRitorna = AnimationCurve.Linear(0, 0, 1, 1);
		mano.velocitaRitornaPiano = 1;
		mano.curvaAnimazioneRitornaPiano = AnimationCurve.Linear(0, 0, 1, 1);
		mano.controllerDiamante = controller;
		mano.mano = Oggetto(radice, "Mano", new Vector3(0, 3.5f * verso)).transform;
		mano.mano.gameObject.AddComponent<SpriteRenderer>();
		mano.posizioneDiamante = controller.diamante;
		mano.posizioneImpatto = Oggetto(radice, "Impatto" + giocatore, Vector3.zero).transform;
		mano.posizioneRiportoDiamante = Oggetto(radice, "Riporto" + giocatore, new Vector3(1.5f * verso, 4 * verso)).transform;
		mano.suonoTeca = new[] { Suono("teca1"), Suono("teca2") };
		mano.suonoVuoto = Suono("vuoto");
		mano.suonoPreso = Suono("preso");
		return mano;
	}

	static AudioSource SorgenteDiamante(GameObject oggetto, string nome)
	{
		AudioSource sorgente = oggetto.AddComponent<AudioSource>();
		sorgente.clip = Suono(nome);
		return sorgente;
	}
}

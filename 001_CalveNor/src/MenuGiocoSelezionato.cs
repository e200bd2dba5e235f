/*
 * Fills the screen for one chosen game and routes the player onward from it. CaricaMenu takes a
 * Gioco and records it in GlobalData and the ControllerMenu. It copies the game's banner and mask
 * sprites and picks title and description keys by game id and current language. It then either
 * shows the difficulty selector with a game-tinted Play button or, for ids 5 and 7, hides it. The
 * VS buttons set the player count in GlobalData before calling Entra, which reads that count to
 * choose between the difficulty selector and starting the game mode at once. The selector finds
 * its way back here through the menuGiocoSelezionato link that CaricaMenu sets.
 */
using TMPro;
using UnityEngine;
using UnityEngine.Purchasing;
using UnityEngine.UI;

public class MenuGiocoSelezionato : MenuInterfaccia
{
	public Image immagineBanner;
	/// <summary>
	/// Gets the same sprite as immagineBanner in CaricaMenu.
	/// </summary>
	public Image immagineBannerMirror;
	public Image immagineMaschera;

	public Traduzione_UI scrittaTitolo;
	public Traduzione_UI scrittaDescrizione;

	/// <summary>
	/// Turned off by CaricaMenu each time a game is chosen, and turned back on by ResetSpaghetti.
	/// </summary>
	public GameObject scrollViewDaDisattivare;
	/// <summary>
	/// Shown for every game id except 5 and 7.
	/// </summary>
	public GameObject pulsanteTutorial;

	/// <summary>
	/// The panel with the chosen game's details, hidden while a game loads.
	/// </summary>
	public GameObject specificheScene;

	/// <summary>
	/// Shown for every game id except 5 and 7; CaricaMenu also hands it this screen as its way
	/// back.
	/// </summary>
	public MenuSelettoreDifficolta menuSelettoreDifficolta;
    public MenuTutorialVideo menuTutorialVideo;

    /// <summary>
    /// Set by CaricaMenu and read by Entra and by the selector's PremiPlay when they start the game
    /// mode, so CaricaMenu must run before either of them.
    /// </summary>
    [ReadOnly]
    public SystemLanguage lingua;

	/// <summary>
	/// Once a game starts, the scroll view that CaricaMenu turned off is back.
	/// </summary>
	public void ResetSpaghetti()
	{
		scrollViewDaDisattivare.SetActive(true);
	}

	private void Start()
	{

	}

	/// <summary>
	/// Prepares the screen for gioco; call it before Entra or the VS buttons, since they read the
	/// language and current game stored here. Example: gioco.id 2 on a device set to Spanish gets
	/// the title key Gioco_DartTitolo and the description key Gioco_DartDescrizioneSpa, shows the
	/// selector and gives Play its own tint.
	/// </summary>
	public void CaricaMenu(Gioco gioco)
	{

        // The language is read once here and reused for every description key below.
        lingua = traduzioneDelegate.prendiLingua();

        // Both the name in GlobalData and the whole Gioco in the controller are set, because the
        // difficulty selector reads the current game from each of them.
        GlobalData.instance.gioco = gioco.nome;
        this.gioco.giocoCorrente = gioco;

		immagineBanner.sprite = gioco.immagineBanner;
		immagineBannerMirror.sprite = gioco.immagineBanner;
		immagineMaschera.sprite = gioco.immagineMaschera;

        // The scroll view ends inactive after this pair of calls; ResetSpaghetti is what turns it
        // back on.
        scrollViewDaDisattivare.SetActive(true);
        scrollViewDaDisattivare.SetActive(false);

		// Each id sets a title key and, per language, a description key ending in Ita, Eng, Spa,
		// Rus, Por or Rom; any other language gets Eng. An id outside 0 to 8 matches no case and
		// leaves the keys of the previous game in place.
		switch (gioco.id)
		{
            // NUOVI PRIMI
            case 0: // Jack
                scrittaTitolo.chiave = "Gioco_JackTitolo";

                if (lingua == SystemLanguage.Italian)
                    scrittaDescrizione.chiave = "Gioco_JackDescrizioneIta";
                else if (lingua == SystemLanguage.English)
                    scrittaDescrizione.chiave = "Gioco_JackDescrizioneEng";
                else if (lingua == SystemLanguage.Spanish)
                    scrittaDescrizione.chiave = "Gioco_JackDescrizioneSpa";
                else if (lingua == SystemLanguage.Russian)
                    scrittaDescrizione.chiave = "Gioco_JackDescrizioneRus";
                else if (lingua == SystemLanguage.Portuguese)
                    scrittaDescrizione.chiave = "Gioco_JackDescrizionePor";
                else if (lingua == SystemLanguage.Romanian)
                    scrittaDescrizione.chiave = "Gioco_JackDescrizioneRom";
                else
                    scrittaDescrizione.chiave = "Gioco_JackDescrizioneEng";
                break;
            case 1: // Tic Tac Toe
                scrittaTitolo.chiave = "Gioco_Tic-Tac-ToeTitolo";

                if (lingua == SystemLanguage.Italian)
                    scrittaDescrizione.chiave = "Gioco_Tic-Tac-ToeDescrizioneIta";
                else if (lingua == SystemLanguage.English)
                    scrittaDescrizione.chiave = "Gioco_Tic-Tac-ToeDescrizioneEng";
                else if (lingua == SystemLanguage.Spanish)
                    scrittaDescrizione.chiave = "Gioco_Tic-Tac-ToeDescrizioneSpa";
                else if (lingua == SystemLanguage.Russian)
                    scrittaDescrizione.chiave = "Gioco_Tic-Tac-ToeDescrizioneRus";
                else if (lingua == SystemLanguage.Portuguese)
                    scrittaDescrizione.chiave = "Gioco_Tic-Tac-ToeDescrizionePor";
                else if (lingua == SystemLanguage.Romanian)
                    scrittaDescrizione.chiave = "Gioco_Tic-Tac-ToeDescrizioneRom";
                else
                    scrittaDescrizione.chiave = "Gioco_Tic-Tac-ToeDescrizioneEng";
                break;
            case 2: // Dart

                scrittaTitolo.chiave = "Gioco_DartTitolo";

                if (lingua == SystemLanguage.Italian)
                    scrittaDescrizione.chiave = "Gioco_DartDescrizioneIta";
                else if (lingua == SystemLanguage.English)
                    scrittaDescrizione.chiave = "Gioco_DartDescrizioneEng";
                else if (lingua == SystemLanguage.Spanish)
                    scrittaDescrizione.chiave = "Gioco_DartDescrizioneSpa";
                else if (lingua == SystemLanguage.Russian)
                    scrittaDescrizione.chiave = "Gioco_DartDescrizioneRus";
                else if (lingua == SystemLanguage.Portuguese)
                    scrittaDescrizione.chiave = "Gioco_DartDescrizionePor";
                else if (lingua == SystemLanguage.Romanian)
                    scrittaDescrizione.chiave = "Gioco_DartDescrizioneRom";
                else
                    scrittaDescrizione.chiave = "Gioco_DartDescrizioneEng";
                break;
            case 3: // Biliardino

                scrittaTitolo.chiave = "Gioco_FoosballTitolo";

                if (lingua == SystemLanguage.Italian)
                    scrittaDescrizione.chiave = "Gioco_FoosballDescrizioneIta";
                else if (lingua == SystemLanguage.English)
                    scrittaDescrizione.chiave = "Gioco_FoosballDescrizioneEng";
                else if (lingua == SystemLanguage.Spanish)
                    scrittaDescrizione.chiave = "Gioco_FoosballDescrizioneSpa";
                else if (lingua == SystemLanguage.Russian)
                    scrittaDescrizione.chiave = "Gioco_FoosballDescrizioneRus";
                else if (lingua == SystemLanguage.Portuguese)
                    scrittaDescrizione.chiave = "Gioco_FoosballDescrizionePor";
                else if (lingua == SystemLanguage.Romanian)
                    scrittaDescrizione.chiave = "Gioco_FoosballDescrizioneRom";
                else
                    scrittaDescrizione.chiave = "Gioco_FoosballDescrizioneEng";
                break;
            case 8: // FreeKick

                scrittaTitolo.chiave = "Gioco_FreeKickTitolo";

                if (lingua == SystemLanguage.Italian)
                    scrittaDescrizione.chiave = "Gioco_FreeKickDescrizioneIta";
                else if (lingua == SystemLanguage.English)
                    scrittaDescrizione.chiave = "Gioco_FreeKickDescrizioneEng";
                else if (lingua == SystemLanguage.Spanish)
                    scrittaDescrizione.chiave = "Gioco_FreeKickDescrizioneSpa";
                else if (lingua == SystemLanguage.Russian)
                    scrittaDescrizione.chiave = "Gioco_FreeKickDescrizioneRus";
                else if (lingua == SystemLanguage.Portuguese)
                    scrittaDescrizione.chiave = "Gioco_FreeKickDescrizionePor";
                else if (lingua == SystemLanguage.Romanian)
                    scrittaDescrizione.chiave = "Gioco_FreeKickDescrizioneRom";
                else
                    scrittaDescrizione.chiave = "Gioco_FreeKickDescrizioneEng";
                break;

            // VECCHI GIOCHI
            case 4:
                scrittaTitolo.chiave = "Gioco_BeerPongTitolo";

                if (lingua == SystemLanguage.Italian)
                    scrittaDescrizione.chiave = "Gioco_BeerPongDescrizioneIta";
                else if (lingua == SystemLanguage.English)
                    scrittaDescrizione.chiave = "Gioco_BeerPongDescrizioneEng";
                else if (lingua == SystemLanguage.Spanish)
                    scrittaDescrizione.chiave = "Gioco_BeerPongDescrizioneSpa";
                else if (lingua == SystemLanguage.Russian)
                    scrittaDescrizione.chiave = "Gioco_BeerPongDescrizioneRus";
                else if (lingua == SystemLanguage.Portuguese)
                    scrittaDescrizione.chiave = "Gioco_BeerPongDescrizionePor";
                else if (lingua == SystemLanguage.Romanian)
                    scrittaDescrizione.chiave = "Gioco_BeerPongDescrizioneRom";
                else
                    scrittaDescrizione.chiave = "Gioco_BeerPongDescrizioneEng";
                break;
            case 5:
                scrittaTitolo.chiave = "Gioco_Pac-ManTitolo";

                if (lingua == SystemLanguage.Italian)
                    scrittaDescrizione.chiave = "Gioco_Pac-ManDescrizioneIta";
                else if (lingua == SystemLanguage.English)
                    scrittaDescrizione.chiave = "Gioco_Pac-ManDescrizioneEng";
                else if (lingua == SystemLanguage.Spanish)
                    scrittaDescrizione.chiave = "Gioco_Pac-ManDescrizioneSpa";
                else if (lingua == SystemLanguage.Russian)
                    scrittaDescrizione.chiave = "Gioco_Pac-ManDescrizioneRus";
                else if (lingua == SystemLanguage.Portuguese)
                    scrittaDescrizione.chiave = "Gioco_Pac-ManDescrizionePor";
                else if (lingua == SystemLanguage.Romanian)
                    scrittaDescrizione.chiave = "Gioco_Pac-ManDescrizioneRom";
                else
                    scrittaDescrizione.chiave = "Gioco_Pac-ManDescrizioneEng";
                break;
            case 6:
                scrittaTitolo.chiave = "Gioco_ShooterTitolo";

                if (lingua == SystemLanguage.Italian)
                    scrittaDescrizione.chiave = "Gioco_ShooterDescrizioneIta";
                else if (lingua == SystemLanguage.English)
                    scrittaDescrizione.chiave = "Gioco_ShooterDescrizioneEng";
                else if (lingua == SystemLanguage.Spanish)
                    scrittaDescrizione.chiave = "Gioco_ShooterDescrizioneSpa";
                else if (lingua == SystemLanguage.Russian)
                    scrittaDescrizione.chiave = "Gioco_ShooterDescrizioneRus";
                else if (lingua == SystemLanguage.Portuguese)
                    scrittaDescrizione.chiave = "Gioco_ShooterDescrizionePor";
                else if (lingua == SystemLanguage.Romanian)
                    scrittaDescrizione.chiave = "Gioco_ShooterDescrizioneRom";
                else
                    scrittaDescrizione.chiave = "Gioco_ShooterDescrizioneEng";
                break;
            case 7:
                scrittaTitolo.chiave = "Gioco_SpaghettiEastwoodTitolo";

                if (lingua == SystemLanguage.Italian)
                    scrittaDescrizione.chiave = "Gioco_SpaghettiEastwoodDescrizioneIta";
                else if (lingua == SystemLanguage.English)
                    scrittaDescrizione.chiave = "Gioco_SpaghettiEastwoodDescrizioneEng";
                else if (lingua == SystemLanguage.Spanish)
                    scrittaDescrizione.chiave = "Gioco_SpaghettiEastwoodDescrizioneSpa";
                else if (lingua == SystemLanguage.Russian)
                    scrittaDescrizione.chiave = "Gioco_SpaghettiEastwoodDescrizioneRus";
                else if (lingua == SystemLanguage.Portuguese)
                    scrittaDescrizione.chiave = "Gioco_SpaghettiEastwoodDescrizionePor";
                else if (lingua == SystemLanguage.Romanian)
                    scrittaDescrizione.chiave = "Gioco_SpaghettiEastwoodDescrizioneRom";
                else
                    scrittaDescrizione.chiave = "Gioco_SpaghettiEastwoodDescrizioneEng";
                break;
        }

		// Ids 5 and 7 have no difficulty step; they take the other branch, where the selector and
		// the tutorial button are hidden.
		if (gioco.id != 5 && gioco.id != 7)
		{
            pulsanteTutorial.SetActive(true);
            menuSelettoreDifficolta.gameObject.SetActive(true);
            // The selector's Chiudi and PremiPlay use this link to come back here and to read
            // lingua.
            menuSelettoreDifficolta.menuGiocoSelezionato = this;
            // The selector is placed at the same anchored position on every load.
            menuSelettoreDifficolta.gameObject.GetComponent<RectTransform>().anchoredPosition = new Vector3(0, -245, 0);

            // Transform.Find with a plain name searches only direct children, so the selector
            // needs a direct child named Play that has a Colora component.
            Colora cPlay = menuSelettoreDifficolta.gameObject.transform.Find("Play").gameObject.GetComponent<Colora>();
			// Colora's specific colour is switched on as white before impostaColore applies the
			// per-game tint below.
			cPlay.coloreSpecificoDisponibile = true;
			cPlay.coloreSpecificoValore = new Color(1, 1, 1);

			// Each id that reaches this switch has its own tint; an id with no case here leaves
			// Play with whatever colour it had before.
			switch (gioco.id)
			{
				case 0:
					cPlay.impostaColore(new Color32(214, 41, 53, 255));
					break;
				case 1:
					cPlay.impostaColore(new Color32(192, 55, 106, 255));
					break;
				case 2:
					cPlay.impostaColore(new Color32(21, 159, 188, 255));
					break;
				case 3:
					cPlay.impostaColore(new Color32(16, 189, 73, 255));
					break;
				case 4:
					cPlay.impostaColore(new Color32(243, 157, 55, 255));
					break;
				case 6:
					cPlay.impostaColore(new Color32(124, 199, 31, 255));
					break;
				case 8:
					cPlay.impostaColore(new Color32(21, 180, 95, 255));
					break;
			}
		}
		else if (gioco.id == 5 || gioco.id == 7)
		{
            // With no difficulty step, the tutorial is marked as seen in GlobalData and the button
            // that opens it is hidden.
            GlobalData.instance.statoTutorialVisto = true;
            pulsanteTutorial.SetActive(false);
            menuSelettoreDifficolta.gameObject.SetActive(false);
		}

        // Runs only while menuTransitionCompleted is false. It sets the flag first, then clears
        // idCoppiaGiocatore1 and idCoppiaGiocatore2 to -1 and calls EntraNelGioco with an empty
        // string and true.
        if(firstLoadData.instance.menuTransitionCompleted == false)
        {
            firstLoadData.instance.menuTransitionCompleted = true;

            GlobalData.instance.idCoppiaGiocatore1 = -1;
            GlobalData.instance.idCoppiaGiocatore2 = -1;
            GlobalData.instance.EntraNelGioco("", true);
        }

        // The tutorial screen takes its title key from the same game.
        menuTutorialVideo.Initialize(gioco);
	}
  

    /// <summary>
    /// Shows the screen when it is not shown; on it, after a VS button, one player goes on to the
    /// difficulty screen and two start the game.
    /// </summary>
    public override void Entra(System.Action callback = default)
    {
        // activeInHierarchy is also false when a parent is inactive, so a hidden parent sends the
        // call to the normal entrance.
        if (!gameObject.activeInHierarchy)
            base.Entra(callback);
        else if (GlobalData.instance.giocatori == 1)
            Chiudi();
        else
            gioco.scriptModalitàGioco.Entra(lingua);
    }

    /// <summary>
    /// GlobalData checks the VsCPU unlock first, then the player count is set to 1 before Entra
    /// reads it. With this screen showing, Entra then closes it toward the difficulty selector.
    /// </summary>
    public void PremiPulsanteVSCPU()
    {
        GlobalData.instance.ControllaUnlockTipo(UnlockOggetto.Tipo.VsCPU);

        GlobalData.instance.giocatori = 1;
        Entra();
    }

    /// <summary>
    /// Same path with 2 players, which makes Entra start the game mode straight away with lingua.
    /// </summary>
    public void PremiPulsanteVSHuman()
    {
        GlobalData.instance.ControllaUnlockTipo(UnlockOggetto.Tipo.VsHuman);

        GlobalData.instance.giocatori = 2;
        Entra();
    }

    /// <summary>
    /// Swaps this screen for the difficulty selector using the transition's four timings.
    /// </summary>
    public override void Chiudi()
	{
		transizione.IniziaCambiaMenu(this, this.menuSelettoreDifficolta, 0.36f, 0.42f, 0.35f, 0.48f);
	}
}

/*
 * Boots the whole menu through BootScene and drives it like a user: opening each screen, pressing
 * Escape as the back button, choosing a game and a mode, moving the difficulty slider and
 * answering the start screen. Each test calls Avvia first, which stores the controller and its
 * menu controller for the helpers to share. Indietro simulates one press of Escape and leaves time
 * for the screens' transitions. Aperti lists the menu screens that are active, and the assertions
 * compare that list with the screen expected to be open.
 */
using System.Linq;
using CalveNor.TwoPlayers.Menus;
using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.UI;
using Xunit;

public class MenuTests : EngineTest
{
    Controller controller;
    ControllerMenu menu;

    void Avvia()
    {
        controller = BootScene.Crea();
        menu = controller.controllerMenu;
        // One second lets the menu finish opening before the test acts.
        Engine.Run(1);
    }

    void Indietro()
    {
        // Escape is held for exactly one frame so it counts as a single press. The 1.5 seconds
        // after the release cover the screen's closing transition.
        Input.SetKey(KeyCode.Escape, true);
        Engine.Step();
        Input.SetKey(KeyCode.Escape, false);
        Engine.Run(1.5f);
    }

    MenuInterfaccia[] Aperti() => menu.menu.Where(m => m.gameObject.activeInHierarchy).ToArray();

    [Fact]
    public void EachScreenOpensAloneAndTheBackButtonClosesIt()
    {
        Avvia();
        var aperture = new (System.Action apri, MenuInterfaccia schermata)[]
        {
            (menu.ApriMenuOpzioni, menu.menuOpzioni),
            (menu.ApriMenuSuggerimenti, menu.menuSuggerimenti),
            (menu.OpenMenuTutorialVideo, menu.menuTutorialVideo),
            (menu.OpenMenuWebViewPrivacyPolicy, menu.menu.OfType<MenuWebView>().Single()),
            (menu.OpenMenuWebViewTerms, menu.menu.OfType<MenuWebView>().Single()),
        };
        foreach (var (apri, schermata) in aperture)
        {
            // Every open screen is hidden first, so each case starts from the options screen
            // alone.
            foreach (MenuInterfaccia aperto in Aperti()) aperto.gameObject.SetActive(false);
            menu.ApriMenuOpzioni();
            Engine.Run(1);
            apri();
            Engine.Run(1);
            // The opened screen must be the only active one, so the options screen it was opened
            // from must have closed.
            Assert.Equal(new[] { schermata }, Aperti());

            Indietro();
            Assert.False(schermata.gameObject.activeSelf);
        }
    }

    [Fact]
    public void BackOnTheMenuShowsTheExitToastAndQuitsWhileItShows()
    {
        Avvia();
        // Back on the main menu first shows the exit toast. The toast is gone two seconds later
        // and no quit has been requested.
        Indietro();
        Assert.True(controller.toastUscita.activeSelf);
        Engine.Run(2);
        Assert.False(controller.toastUscita.activeSelf);
        Assert.False(Engine.QuitRequested);

        // Two presses in a row: the second arrives while the toast from the first is still
        // showing, and that requests the quit.
        Indietro();
        Indietro();
        Assert.True(Engine.QuitRequested);
    }

    [Fact]
    public void TheDetailScreenShowsTheGamesKeysAndColoursAndGoesOnByMode()
    {
        Avvia();
        var dettaglio = (MenuGiocoSelezionato)menu.menuGiocoSelezionato;
        // The description key depends on the system language, so Italian is set only while the
        // screen loads and English is restored right after.
        Application.systemLanguage = SystemLanguage.Italian;
        dettaglio.CaricaMenu(BootScene.Giochi[1]);
        menu.ImpostaMenuAperto(dettaglio);
        dettaglio.Entra();
        Engine.Run(1);
        Application.systemLanguage = SystemLanguage.English;

        Assert.Equal("Gioco_Tic-Tac-ToeTitolo", dettaglio.scrittaTitolo.chiave);
        Assert.Equal("Gioco_Tic-Tac-ToeDescrizioneIta", dettaglio.scrittaDescrizione.chiave);
        Assert.Equal((Color)new Color32(192, 55, 106, 255), menu.menuSelettoreDifficolta.transform.Find("Play").GetComponent<Image>().color);

        dettaglio.PremiPulsanteVSCPU();
        Engine.Run(1.5f);
        Assert.Equal(new MenuInterfaccia[] { menu.menuSelettoreDifficolta }, Aperti());

        // Pressing VS CPU closed the detail screen, so it is turned back on before VS Human is
        // pressed.
        dettaglio.gameObject.SetActive(true);
        dettaglio.PremiPulsanteVSHuman();
        Engine.Step();
        Assert.False(controller.CPU);
        // VS Human turns the CPU off and loads the game's scene at once, here Tic-Tac-Toe.
        Assert.Equal(GameInformation.Tris_SceneID, SceneManager.GetActiveScene().buildIndex);
    }

    [Fact]
    public void AGameWithoutLevelsOpensItsDetailScreenWithoutTheDifficultySelector()
    {
        Avvia();
        var dettaglio = (MenuGiocoSelezionato)menu.menuGiocoSelezionato;
        // Game 1 is opened and then closed with back, then game 5 is opened. At the end only the
        // detail screen may be active, with no difficulty selector.
        foreach (int gioco in new[] { 1, 5 })
        {
            dettaglio.CaricaMenu(BootScene.Giochi[gioco]);
            menu.ImpostaMenuAperto(dettaglio);
            dettaglio.Entra();
            Engine.Run(1);
            if (gioco == 1)
                Indietro();
        }
        Assert.Equal(new MenuInterfaccia[] { dettaglio }, Aperti());
    }

    [Fact]
    public void TheSliderChoosesTheDifficultyAndALockedOneCannotBePlayed()
    {
        Avvia();
        var dettaglio = (MenuGiocoSelezionato)menu.menuGiocoSelezionato;
        var selettore = (MenuSelettoreDifficolta)menu.menuSelettoreDifficolta;
        dettaglio.CaricaMenu(BootScene.Giochi[2]);
        dettaglio.PremiPulsanteVSCPU();
        Engine.Run(1);
        Image cornice = selettore.immaginiDaColorare[0];

        // Low, middle and high slider values colour the frame green, yellow and red. Each change
        // gets two seconds to show.
        foreach (var (valore, colore) in new[] { (0.1f, Color.green), (0.5f, Color.yellow), (0.9f, Color.red) })
        {
            selettore.slider.value = valore;
            Engine.Run(2);
            Assert.Equal(colore, cornice.color);
        }

        // Storing Normal as the highest level reached makes the Hard choice locked. The frame
        // turns grey and Play leaves the active scene at build index 0.
        PlayerPrefs.SetInt(GlobalData.ChiaveDifficoltaMassima(BootScene.Giochi[2].nome), (int)Difficolta.Normal);
        Engine.Step();
        Assert.Equal(Color.grey, cornice.color);
        selettore.PremiPlay();
        Engine.Step();
        Assert.Equal(0, SceneManager.GetActiveScene().buildIndex);

        // With the key deleted, the same Hard choice plays: the CPU is on and game 2's scene is
        // loaded.
        PlayerPrefs.DeleteKey(GlobalData.ChiaveDifficoltaMassima(BootScene.Giochi[2].nome));
        selettore.PremiPlay();
        Engine.Step();
        Assert.True(controller.CPU);
        Assert.Equal(Difficolta.Hard, controller.impostazioneDifficolta);
        Assert.Equal(GameInformation.Espana_SceneID, SceneManager.GetActiveScene().buildIndex);
    }

    [Fact]
    public void TheStartScreenRecordsTheTargetedAdsChoiceAndCloses()
    {
        Avvia();
        foreach (var (premi, scelta) in new (System.Action<MenuStart>, int)[] { (m => m.PlayPressed(), 1), (m => m.PlayRejectPressed(), 0) })
        {
            // The coroutine that opens the start screen and waits for it is started directly. Back
            // must not close that screen; only one of its two buttons does.
            var attesa = menu.StartCoroutine(menu.OpenAndWaitForMenuStartCo());
            Engine.Run(1);
            Indietro();
            Assert.True(menu.menuStart.gameObject.activeSelf);

            premi(menu.menuStart);
            Engine.Run(1);
            // Accepting stores 1 under TargetedAds and rejecting stores 0.
            Assert.Equal(scelta, PlayerPrefs.GetInt("TargetedAds"));
            Assert.False(menu.menuStart.gameObject.activeSelf);
        }
    }
}

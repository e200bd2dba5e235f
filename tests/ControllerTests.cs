/*
 * Boots the controller scene and checks what it does at launch and how it handles points, wins,
 * game choice and scene closing. Its launch counter and saved totals live in PlayerPrefs, and its
 * remove-ads state comes from the stored purchase and its expiry. A victory arrives after a delay,
 * the last game picked decides which scene loads, and an interstitial is shown on closing only
 * when the launch count meets its deadline.
 */
using System;
using System.Linq;
using Com.CalveNor.TwoPlayers.Services;
using UnityEngine;
using UnityEngine.SceneManagement;
using Xunit;

public class ControllerTests : EngineTest
{
    Controller Avvia()
    {
        Controller controller = BootScene.Crea();
        // Two seconds of running let the boot finish, so the menu is up and the launch has been
        // counted before a test looks.
        Engine.Run(2);
        return controller;
    }

    [Fact]
    public void LaunchCountsItselfShowsTheSavedTotalsAndOpensTheMenu()
    {
        Controller controller = Avvia();
        Assert.Equal(1, PlayerPrefs.GetInt("accensioni"));
        Assert.True(controller.menu.activeInHierarchy);
        controller.Punto(Giocatore.ROSSO, 2);
        controller.Punto(Giocatore.BLU, 1);

        // Engine.Reset clears the scene but PlayerPrefs survive it, so the second launch counts 2
        // and shows the totals 2 and 1 saved by the points above.
        Engine.Reset();
        controller = Avvia();

        Assert.Equal(2, PlayerPrefs.GetInt("accensioni"));
        Assert.Equal((2, 1), (controller.vittorieRosse, controller.vittorieBlu));
        Assert.Equal("2", controller.fasciaPunteggi.scrittaPuntiRosso.text);
        Assert.Equal("1", controller.fasciaPunteggi.scrittaPuntiBlu.text);
    }

    [Fact]
    public void RemoveAdsAtLaunchFollowsThePurchaseAndItsExpiry()
    {
        Assert.False(Avvia().removeAds);

        Engine.Reset();
        // An old subscription whose expiry is three days ahead keeps ads off and hides the
        // remove-ads button.
        PlayerPrefs.SetInt(AppTransparencyPopupPreWhooshPresenter.PREF_CUSTOM_PERS_PURCHASED_SKU, IAPManager.IAP_SKU_INAPP_OLD_SUB);
        PlayerPrefs.SetString(PlayerPrefsUtills.PREF_REMOVE_ADS_SUBSCRIPTION_EXPIRATION_DATE, DateTime.Now.AddDays(3).ToString());
        Controller controller = Avvia();
        Assert.True(controller.removeAds);
        Assert.False(controller.pulsanteRimuoviAd.activeSelf);

        Engine.Reset();
        // A new subscription bought once but expired a day ago turns ads back on. The launch also
        // rewrites the saved SKU to the old subscription and deletes the one-time flag.
        PlayerPrefs.SetInt(AppTransparencyPopupPreWhooshPresenter.PREF_CUSTOM_PERS_PURCHASED_SKU, IAPManager.IAP_SKU_INAPP_NEW_SUB);
        PlayerPrefs.SetInt(AppTransparencyPopupPreWhooshPresenter.PREF_CUSTOM_PERS_PRODUCT_ONT_TIME_BUY, 1);
        PlayerPrefs.SetString(PlayerPrefsUtills.PREF_REMOVE_ADS_SUBSCRIPTION_EXPIRATION_DATE, DateTime.Now.AddDays(-1).ToString());
        Assert.False(Avvia().removeAds);
        Assert.Equal(IAPManager.IAP_SKU_INAPP_OLD_SUB, PlayerPrefs.GetInt(AppTransparencyPopupPreWhooshPresenter.PREF_CUSTOM_PERS_PURCHASED_SKU));
        Assert.False(PlayerPrefs.HasKey(AppTransparencyPopupPreWhooshPresenter.PREF_CUSTOM_PERS_PRODUCT_ONT_TIME_BUY));
    }

    [Fact]
    public void PointsUpdateTheTotalsAndPassTheTurnUntilTheGameIsWon()
    {
        Controller controller = Avvia();

        controller.Punto(Giocatore.ROSSO, 1);
        Assert.Equal(1, PlayerPrefs.GetInt("punteggioRossoTotale"));
        Assert.Equal("1", controller.scrittaPuntiROSSO.text);
        Assert.Equal("1", controller.fasciaPunteggi.scrittaPuntiRosso.text);
        Assert.True(controller.turnoGiocatoreBlu.activeSelf);
        Assert.False(controller.turnoGiocatoreRosso.activeSelf);

        controller.Punto(Giocatore.BLU, 2);
        Assert.Equal("2", controller.scrittaPuntiBLU.text);
        Assert.True(controller.turnoGiocatoreRosso.activeSelf);

        // Once the game is marked won, a further point changes neither the win count nor the saved
        // total.
        controller.vinto = true;
        controller.Punto(Giocatore.ROSSO, 3);
        Assert.Equal(0, controller.vittorieRosse);
        Assert.Equal(1, PlayerPrefs.GetInt("punteggioRossoTotale"));
    }

    [Fact]
    public void VictoryIsRecordedAfterItsSecondWithSoundAndEvent()
    {
        Controller controller = Avvia();
        // Events sent during boot are cleared so that Assert.Single sees only the victory's event.
        EventManager.Instance.inviati.Clear();

        controller.Vittoria(Giocatore.BLU);
        // The win is not yet recorded 0.5 seconds after Vittoria but is by 1.1 seconds.
        Engine.Run(0.5f);
        Assert.False(controller.vinto);
        Engine.Run(0.6f);

        Assert.True(controller.vinto);
        Assert.True(controller.suonoVittoria.isPlaying);
        Assert.Equal(0.25f, controller.suonoVittoria.volume);
        var evento = Assert.Single(EventManager.Instance.inviati, e => e.nome == "game_winner");
        Assert.Equal("BLU", evento.parametri["winner"]);
    }

    [Fact]
    public void PickingTheLastGameLoadsItsSceneInEitherMode()
    {
        Controller controller = Avvia();
        // The saved last game picks the scene: GiocoPlayerVSPlayer loads Tombola's scene, shows
        // the loader and hides the menu.
        PlayerPrefs.SetInt("ultimogioco", (int)Controller.Gioco.tombola);

        controller.GiocoPlayerVSPlayer();
        Engine.Step();
        Assert.Equal(GameInformation.Tombola_SceneID, SceneManager.GetActiveScene().buildIndex);
        Assert.True(controller.loader.activeSelf);
        Assert.False(controller.menu.activeSelf);
        Assert.False(controller.CPU);

        controller.GiocoPlayerVSCPU(Difficolta.Hard);
        Engine.Step();
        Assert.True(controller.CPU);
        Assert.Equal(1, PlayerPrefs.GetInt("GiocoControCPU"));

        // Switching back to two players clears the CPU flag set by the previous choice.
        controller.GiocoPlayerVSPlayer();
        Engine.Step();
        Assert.False(controller.CPU);
    }

    [Fact]
    public void ClosingAGameShowsTheMenuCallsBackOnceAndShowsAnInterstitialOnlyWhenDue()
    {
        Controller controller = Avvia();
        AppOpenCountDeadline scadenza = UserPrefsManager.Instance.Data.AppOpenCountUntilInterstitialAd;

        int chiamate = 0;
        controller.callbackScenaChiusa.AddListener(() => chiamate++);

        controller.GiocoPlayerVSPlayer();
        Engine.Step();
        controller.ChiudiScena();
        Engine.Step();
        // A second close in a row adds no callback call, so the count stays at 1.
        controller.ChiudiScena();
        Engine.Step();

        Assert.True(controller.menu.activeSelf);
        Assert.False(controller.loader.activeSelf);
        Assert.Equal(1, chiamate);
        Assert.Equal(0, AdManager.Instance.adMostrati);

        // Setting the launch count to the deadline makes an interstitial due. Showing it moves the
        // deadline, so the deadline has no longer arrived, and after 1.5 seconds one ad has been
        // counted.
        PlayerPrefs.SetInt("accensioni", scadenza.Deadline);
        controller.ChiudiScena();
        Engine.Step();
        Assert.False(scadenza.HasDeadlineArrived());
        Assert.True(MediationManager.Instance.IsShowingInterstitialAd);
        Engine.Run(1.5f);
        Assert.Equal(1, AdManager.Instance.adMostrati);
    }
}

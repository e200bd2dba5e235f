/*
 * Checks the services the boot scene starts: the remove-ads purchase, the price label,
 * interstitial ads with their no-ads popup, the targeted-ads option, Android notifications and
 * remote config. Avvia clears IAPManager's static controllers before each boot, so every boot,
 * even after Engine.Reset, sets up the store again. The default three seconds let the store finish
 * getting ready. Avvia(1) is used where a test must act before it is ready.
 */
using System.Linq;
using CalveNor.TwoPlayers.Menus;
using CalveNor.TwoPlayers.Models;
using Com.CalveNor.TwoPlayers.Services;
using TMPro;
using Unity.Notifications.Android;
using UnityEngine;
using UnityEngine.Purchasing;
using Xunit;

public class ServiziTests : EngineTest
{
    Controller Avvia(float secondi = 3)
    {
        // Static fields are not touched by building a new scene, so they are nulled here to keep
        // an earlier boot's store from being reused.
        IAPManager.controllerStore = null;
        IAPManager.controllerProvider = null;
        Controller controller = BootScene.Crea();
        Engine.Run(secondi);
        return controller;
    }

    [Fact]
    public void RemoveAdsIsBoughtOnlyWhenTheStoreReportsItAndStaysBought()
    {
        Controller controller = Avvia(1);
        bool fallito = false;
        // One second in, the store is not ready yet. Acquista calls its failure callback at once
        // and logs "Non inizializzato".
        IAPManager.Instance.Acquista(BootScene.IdRimuoviAds, null, () => fallito = true);
        Assert.True(fallito);
        Assert.Contains(Engine.LogLines, l => l.line.Contains("Non inizializzato"));

        // Two more seconds make the store ready. The button press then sends a purchase request to
        // the store, but removeAds stays false until the store reports the purchase.
        Engine.Run(2);
        Bottone pulsante = controller.pulsanteRimuoviAd.GetComponent<Bottone>();
        pulsante.OnPointerDown();
        pulsante.OnPointerUp();
        Engine.Step();
        Assert.Equal(new[] { BootScene.IdRimuoviAds }, StandInStore.PurchaseRequests);
        Assert.False(controller.removeAds);
        bool rifiutato = false;
        // A purchase the store has not reported ends in its failure callback after one step.
        IAPManager.Instance.Acquista(BootScene.IdRimuoviAds, null, () => rifiutato = true);
        Engine.Step();
        Assert.True(rifiutato);

        bool riuscito = false;
        IAPManager.Instance.Acquista(BootScene.IdRimuoviAds, () => riuscito = true);
        // Once the store reports the purchase, the success callback runs. Then the controller and
        // AdManager both mark ads removed, and the thank-you button appears.
        StandInStore.ReportPurchase(BootScene.IdRimuoviAds);
        Assert.True(riuscito);
        Assert.True(controller.removeAds);
        Assert.True(AdManager.Instance.adRimossi);
        Assert.True(controller.pulsanteGrazieDellAcquisto.activeSelf);

        Engine.Reset();
        // A new boot still has removeAds set, so the purchase was saved.
        Assert.True(Avvia().removeAds);
    }

    [Fact]
    public void ThePriceLabelShowsTheStorePriceOnceTheStoreIsReady()
    {
        // The price is set before boot. Before the store is ready, GetPrice returns "#INIT_ERROR"
        // and the label text stays null. After it is ready, both show the store's string.
        StandInStore.Prices[BootScene.IdRimuoviAds] = "0,99 €";
        Controller controller = Avvia(1);
        TMP_Text etichetta = controller.pulsanteRimuoviAd.GetComponentInChildren<TMP_Text>();
        Assert.Equal("#INIT_ERROR", IAPManager.Instance.GetPrice(BootScene.IdRimuoviAds));
        Assert.Null(etichetta.text);

        Engine.Run(2);
        Assert.Equal("0,99 €", etichetta.text);
        Assert.Equal("0,99 €", IAPManager.Instance.GetPrice(BootScene.IdRimuoviAds));
    }

    [Fact]
    public void InterstitialsShowWhenDueAreCountedAndLeadToTheNoAdsPopup()
    {
        PlayerPrefs.SetInt("accensioni", 5);
        Controller controller = Avvia();
        AdManager ads = AdManager.Instance;
        for (int partita = 1; partita <= 3; partita++)
        {
            controller.GiocoPlayerVSPlayer();
            Engine.Step();
            // The launch counter is set to the interstitial deadline during each match, so each
            // close shows one ad and adMostrati equals the match number.
            PlayerPrefs.SetInt("accensioni", UserPrefsManager.Instance.Data.AppOpenCountUntilInterstitialAd.Deadline);
            controller.ChiudiScena();
            Engine.Run(2);
            Assert.Equal(partita, ads.adMostrati);
        }
        // After three ads the no-ads popup is open. Closing it records NoAdsLastOpenedAt and
        // pushes the deny deadline into the future.
        Assert.True(ads.noAdsPopup.activeSelf);
        ads.CloseNoAdsPopup();
        Assert.True(PlayerPrefs.HasKey("NoAdsLastOpenedAt"));
        Assert.False(UserPrefsManager.Instance.Data.AppOpenCountUntilDenyRemoveAdsModalDeadline.HasDeadlineArrived());

        // With removeAds set, ShowAd shows nothing more and the count stays at 3.
        controller.removeAds = true;
        ads.ShowAd();
        Engine.Run(2);
        Assert.Equal(3, ads.adMostrati);

        controller.controllerMenu.ApriMenuOpzioni();
        Engine.Run(0.5f);
        TargetedAdsButton targeted = controller.menuOpzioni.GetComponentInChildren<TargetedAdsButton>();
        // The targeted-ads button sets targetedAds and moves its Spunta check mark to (20, 0). The
        // later boot shows the choice was saved.
        targeted.Pressed();
        Engine.Run(0.5f);
        Assert.True(ads.targetedAds);
        Assert.Equal(new Vector3(20, 0), targeted.transform.Find("Spunta").localPosition);

        Engine.Reset();
        Avvia(1);
        Assert.True(AdManager.Instance.targetedAds);
    }

    [Fact]
    public void NotificationsAreScheduledOnPauseClearedOnResumeAndATapIsTracked()
    {
        Avvia();
        Engine.ApplicationPause(true);
        // Pausing the app schedules two notifications, one of them with the rematch text.
        Assert.Equal(2, AndroidNotificationCenter.Scheduled.Count);
        Assert.Contains(AndroidNotificationCenter.Scheduled.Values, n => n.Notification.Text == "Your friend is waiting for a rematch!");

        // The sent events are cleared so that only the tap's event is counted.
        EventManager.Instance.inviati.Clear();
        // The notification with the lowest id is tapped, and resuming clears everything that was
        // scheduled.
        AndroidNotificationCenter.TapNotification(AndroidNotificationCenter.Scheduled.Keys.Min());
        Engine.ApplicationPause(false);
        Assert.Empty(AndroidNotificationCenter.Scheduled);
        Engine.Run(0.5f);
        // A second pause and resume must not log the same tap again, and Assert.Single checks that
        // it was logged once, with key Retention_0.
        Engine.ApplicationPause(true);
        Engine.ApplicationPause(false);
        Engine.Run(0.5f);
        var click = Assert.Single(EventManager.Instance.inviati, e => e.nome == "notification_click");
        Assert.Equal("Retention_0", click.parametri["key"]);
    }

    [Fact]
    public void RemoteConfigKeepsItsValuesWhenTheFetchFailsAndTheFirstLaunchRecordsTheVersion()
    {
        Avvia();
        // The fetch fails in this engine. The model keeps 0 and an empty order and stays
        // uninitialized, while the first launch records firstAppVersion.
        Assert.Equal(0, RemoteConfigModel.instance.adsAdMobRatio);
        Assert.Equal("", RemoteConfigModel.instance.gamesOrder);
        Assert.Equal(Firebase.RemoteConfig.LastFetchStatus.Failure, Firebase.RemoteConfig.FirebaseRemoteConfig.DefaultInstance.Info.LastFetchStatus);
        Assert.False(RemoteConfigModel.instance.initialized);
        Assert.Equal("3.7.1.6", PlayerPrefs.GetString("firstAppVersion"));

        Engine.Reset();
        // When the fetch fails, values saved under these PlayerPrefs keys are what the model loads
        // on the next boot.
        PlayerPrefs.SetFloat("remoteConfigAdsAdMobRatio", 0.5f);
        PlayerPrefs.SetString("remoteConfigGamesOrder", "2,0,1");
        PlayerPrefs.SetInt("remoteConfigTrackingsLogstashSampling", 10);
        Avvia();
        Assert.Equal(0.5f, RemoteConfigModel.instance.adsAdMobRatio);
        Assert.Equal("2,0,1", RemoteConfigModel.instance.gamesOrder);
        Assert.Equal(10, RemoteConfigModel.instance.trackingsLogstashSampling);
    }
}

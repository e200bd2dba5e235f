/*
 * Boots the whole scene, or the network manager alone, against a local HTTP server and checks the
 * features that reach the network or open links. Server addresses come from environment variables.
 * Each test sets them before booting and clears them afterwards so they cannot leak into the next
 * test. PlayerPrefs values survive Engine.Reset, so a Reset followed by another Avvia acts as a
 * later launch on the same device. This is how the download counter, the rating prompt and the
 * cross promotion are followed across launches.
 */
using System;
using System.Linq;
using System.Text.Json;
using CalveNor.TwoPlayers.Menus;
using UnityEngine;
using Xunit;

public class ReteTests : EngineTest
{
    /// <summary>
    /// xUnit builds a new instance for every test, so each test gets its own server and its own
    /// request list. Dispose stops the server.
    /// </summary>
    readonly ServerLocale server = new ServerLocale();

    /// <summary>
    /// Builds the boot scene and runs the engine for the given seconds, so startup work is finished
    /// before the test looks at it.
    /// </summary>
    Controller Avvia(float secondi = 1)
    {
        Controller controller = BootScene.Crea();
        Engine.Run(secondi);
        return controller;
    }

    [Fact]
    public void ASuggestionReachesTheWebhookWithItsLanguageAndAnEmptyOneCannotBeSent()
    {
        // The webhook address is set before the scene is built and is cleared only after the
        // request has arrived.
        Environment.SetEnvironmentVariable("SUGGESTION_WEBHOOK_URL", server.Indirizzo + "webhook");
        Controller controller = Avvia();
        var suggerimenti = (MenuSuggestion)controller.controllerMenu.menuSuggerimenti;
        controller.controllerMenu.ApriMenuSuggerimenti();
        Engine.Step();
        // This press happens while the input field is still empty. The Assert.Single below proves
        // it sent nothing.
        suggerimenti.bottoneInvia.OnPointerDown();
        suggerimenti.bottoneInvia.OnPointerUp();

        suggerimenti.inputField.text = "Più giochi di carte";
        // The system language is set before the second press, and the body must then carry "it".
        Application.systemLanguage = SystemLanguage.Italian;
        suggerimenti.bottoneInvia.OnPointerDown();
        suggerimenti.bottoneInvia.OnPointerUp();
        ServerLocale.Attendi(() => !server.richieste.IsEmpty);
        Environment.SetEnvironmentVariable("SUGGESTION_WEBHOOK_URL", null);

        // Exactly one request must have reached the server: the one with the text, sent to the
        // webhook path.
        var (path, body) = Assert.Single(server.richieste);
        Assert.Equal("/webhook", path);
        using JsonDocument json = JsonDocument.Parse(body);
        Assert.Equal("Più giochi di carte", json.RootElement.GetProperty("content").GetString());
        Assert.Equal("it", json.RootElement.GetProperty("language").GetString());
    }

    [Fact]
    public void TheNetworkChecksDownloadsAndUploadsAndFailsWhenTheServerIsDownOrSlow()
    {
        NetworkManager rete = NetworkManager.InitNetworkManager();
        server.risposte["/valore.txt"] = "42";
        string scaricato = null, risposta = null, errore = null;
        bool connesso = false;

        // Three requests are started without waiting, and the wait below covers all three: the
        // connection check, a download and an upload.
        rete.CheckConnection(() => connesso = true, null, 5, server.Indirizzo + "test.txt", false);
        rete.ScaricaValore(server.Indirizzo + "valore.txt", s => scaricato = s, null);
        rete.CaricaValore(server.Indirizzo + "carica.php", "7", s => risposta = s, null);
        ServerLocale.Attendi(() => connesso && scaricato != null && risposta != null);
        Assert.True(rete.connesso);
        Assert.Equal("42", scaricato);
        Assert.Equal("ok", risposta);
        // The upload reaches the server as a form body, with the value under the key valore.
        Assert.Contains(server.richieste, r => r.path == "/carica.php" && r.body == "valore=7");

        bool fallito = false;
        // PortaLibera gives a port with nothing listening. The check then takes its failure path
        // and connesso turns false.
        rete.CheckConnection(null, () => fallito = true, 5, "http://127.0.0.1:" + ServerLocale.PortaLibera() + "/", false);
        ServerLocale.Attendi(() => fallito);
        Assert.False(rete.connesso);

        // The server now answers after 3 seconds, while the download is given 1 as its last
        // argument. It ends in its error callback instead of returning a value.
        server.ritardo = TimeSpan.FromSeconds(3);
        rete.ScaricaValore(server.Indirizzo + "valore.txt", null, e => errore = e, 1);
        ServerLocale.Attendi(() => errore != null);
        Assert.NotNull(errore);
    }

    [Fact]
    public void TheDownloadCounterCountsAFirstLaunchOnlyOnce()
    {
        Environment.SetEnvironmentVariable("DOWNLOAD_COUNTER_URL", server.Indirizzo + "nuovoutente.php");
        Avvia(2);
        // The flag in PlayerPrefs turns to 1 only once the first launch has been counted.
        ServerLocale.Attendi(() => PlayerPrefs.GetInt("downloadCounter_utenteContato") == 1);
        Engine.Reset();
        // The second boot finds the flag already set. Waiting on a condition that is never true
        // just gives half a second for any stray request before the single one is counted.
        Avvia(2);
        ServerLocale.Attendi(() => false, 0.5f);
        Environment.SetEnvironmentVariable("DOWNLOAD_COUNTER_URL", null);
        Assert.Single(server.richieste, r => r.path == "/nuovoutente.php");
    }

    [Fact]
    public void WithoutAnAddressTheDownloadCounterEndsInItsFailurePathWithNoException()
    {
        Environment.SetEnvironmentVariable("DOWNLOAD_COUNTER_URL", null);
        // With no address, three seconds of startup must log no exception and leave the counted
        // flag at 0.
        Avvia(3);
        Assert.DoesNotContain(Engine.LogLines, l => l.type == LogType.Exception);
        Assert.Equal(0, PlayerPrefs.GetInt("downloadCounter_utenteContato"));
    }

    [Fact]
    public void TheRatingPromptComesAfterEnoughLaunchesAndDaysAndItsButtonsOpenTheirLinks()
    {
        ValutaApp valuta = Avvia().GetComponentInChildren<ValutaApp>();
        Assert.False(valuta.finestraValutazione.activeSelf);

        // Ten launches and a first access ten days back, stored as ticks, are written before the
        // next boot. That boot then shows the prompt, which stayed hidden on the first launch.
        PlayerPrefs.SetInt("valutaApp_accensioni", 10);
        PlayerPrefs.SetString("valutaApp_dataPrimoAccesso", DateTime.Now.AddDays(-10).Ticks.ToString());
        Engine.Reset();
        valuta = Avvia().GetComponentInChildren<ValutaApp>();
        Assert.True(valuta.finestraValutazione.activeSelf);

        // ValutaDopo hides the prompt only for a while: after 0.6 seconds it is visible again.
        valuta.ValutaDopo();
        Assert.False(valuta.finestraValutazione.activeSelf);
        Engine.Run(0.6f);
        Assert.True(valuta.finestraValutazione.activeSelf);

        // No closes the prompt, and it does not come back, not even at the next launch.
        valuta.ValutaNo();
        Engine.Run(0.6f);
        Assert.False(valuta.finestraValutazione.activeSelf);
        Engine.Reset();
        valuta = Avvia().GetComponentInChildren<ValutaApp>();
        Assert.False(valuta.finestraValutazione.activeSelf);

        // Yes and then mail open the store page and the mail link, in that order. They leave the
        // prompt closed and write 1 to rateGame_DontShow.
        valuta.ValutaYes();
        valuta.SpedisciMail();
        Assert.Equal(new[] { "market://details?id=com.example.duegiocatori", "mailto:support@example.com?subject=Feedback&body=Hi,%20I%20would%20like%20to%20say:" }, Engine.OpenedUrls);
        Assert.False(valuta.finestraValutazione.activeSelf);
        Assert.Equal(1, PlayerPrefs.GetInt("rateGame_DontShow"));
    }

    [Fact]
    public void MoreGamesCardsOpenTheirLinksAndTheCrossPromotionTakesTurns()
    {
        Avvia();
        // Istanzia creates the more-games screen, and half a second lets it build one card per
        // game in order. Only the first card has isPlaying set.
        GameObject schermata = MoreGames.Istanzia();
        MoreGames moreGames = schermata.GetComponent<MoreGames>();
        Engine.Run(0.5f);

        SchedaMoreGames[] schede = schermata.GetComponentsInChildren<SchedaMoreGames>();
        Assert.Equal(new[] { "GiocoA", "GiocoB" }, schede.Select(s => s.scrittaTitolo.text));
        Assert.Equal((true, false), (schede[0].isPlaying, schede[1].isPlaying));
        // Opening the second card's link opens exactly one URL, the store page of that game.
        schede[1].scriptLinkUrl.ApriLink();
        Assert.Equal("market://details?id=com.example.giocob", Engine.OpenedUrls.Single());
        moreGames.ChiudiMoreGames();
        Engine.Step();
        Assert.False(MoreGames.IsAttivo());

        Controller controller = UnityEngine.Object.FindObjectOfType<Controller>();
        // The cross promotion stays hidden on the first launch. From the second launch on it is
        // shown, and the game it advertises alternates: GiocoB, GiocoA, GiocoB.
        Assert.False(controller.crossPromotion.interfaccia.activeSelf);
        Engine.Reset();
        controller = Avvia();
        Assert.True(controller.crossPromotion.interfaccia.activeSelf);
        Assert.Equal("GiocoB", controller.crossPromotion.giocoDaPubblicizzare.nomeCompleto);
        foreach (string gioco in new[] { "GiocoA", "GiocoB" })
        {
            Engine.Reset();
            controller = Avvia();
            Assert.Equal(gioco, controller.crossPromotion.giocoDaPubblicizzare.nomeCompleto);
        }
    }

    [Fact]
    public void PrivacyPolicyAndTermsOpenTheWebViewOnTheirPageAndBackClosesIt()
    {
        Controller controller = Avvia();
        MenuWebView menu = controller.controllerMenu.menu.OfType<MenuWebView>().Single();
        // Each pair holds the menu action that opens a page and a fragment its web view URL must
        // contain.
        foreach (var (apri, pagina) in new (Action, string)[] { (controller.controllerMenu.OpenMenuWebViewPrivacyPolicy, "privacy-policy"), (controller.controllerMenu.OpenMenuWebViewTerms, "terms") })
        {
            apri();
            Engine.Run(0.5f);
            WebViewObject vista = UnityEngine.Object.FindObjectOfType<WebViewObject>();
            Assert.Contains(pagina, vista.url);
            Assert.True(vista.visible);

            // Holding Escape for one step works as back: the web view hides and the menu closes.
            // The key is released so the next round does not start with it held.
            Input.SetKey(KeyCode.Escape, true);
            Engine.Step();
            Input.SetKey(KeyCode.Escape, false);
            Assert.False(vista.visible);
            Assert.False(menu.gameObject.activeSelf);
        }
    }

    [Fact]
    public void APlatformOnlyObjectIsHiddenOnAnotherPlatform()
    {
        var android = new GameObject("Android").AddComponent<AttivaSePlatform>();
        android.attivaSe = RuntimePlatform.Android;
        var ios = new GameObject("iOS").AddComponent<AttivaSePlatform>();
        ios.attivaSe = RuntimePlatform.IPhonePlayer;
        var nonAndroid = new GameObject("NonAndroid").AddComponent<DisattivaSePlatform>();
        nonAndroid.disattivaSe = RuntimePlatform.Android;
        Engine.Step();
        // The engine runs as Android here. The Android-only object stays active, the iOS-only one
        // is hidden, and the one to hide on Android is hidden.
        Assert.Equal((true, false, false), (android.gameObject.activeSelf, ios.gameObject.activeSelf, nonAndroid.gameObject.activeSelf));
    }

    public override void Dispose()
    {
        // The server is stopped before the base teardown resets the engine.
        server.Dispose();
        base.Dispose();
    }
}

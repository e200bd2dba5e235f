/*
 * Builds the app's boot hierarchy entirely in code: Crea makes the root, points every Controller
 * field at a freshly made child, and hands the menu screens, the services and the more-games list
 * to helper methods that fill the same objects. Figlio is the building block throughout, creating
 * a named child with a RectTransform. Imposta fills non-public fields by reflection where a
 * component exposes none. The game data is made as ScriptableObject instances. The order inside
 * Crea matters, because later steps read fields that earlier steps set.
 */
using System.Reflection;
using CalveNor.TwoPlayers.Menus;
using CalveNor.TwoPlayers.Tools.SetHacker;
using TMPro;
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.Video;

/// <summary>
/// The boot scene, as the engine would load it: the Controller with the menu, its screens and the
/// UI objects their fields point at, all under one root that Controller keeps across scenes, and
/// the games the menu lists. The root is built inactive and then turned on, so every Awake sees
/// its fields set, as after loading a scene.
/// </summary>
public static class BootScene
{
	/// <summary>The games the menu lists, by id, with the names of their keys.</summary>
	public static readonly string[] NomiGiochi = { "Jack", "Tic-Tac-Toe", "Dart", "Foosball", "BeerPong", "Pac-Man", "Shooter", "SpaghettiEastwood", "FreeKick" };

	/// <summary>
	/// Filled by Crea before the menu's game buttons are made, with one Gioco per entry of
	/// NomiGiochi at the same index.
	/// </summary>
	public static Gioco[] Giochi { get; private set; }

	/// <summary>
	/// Returns the Controller; calling it again builds a second root and replaces Giochi with new
	/// instances.
	/// </summary>
	public static Controller Crea()
	{
		var radice = new GameObject("Controller");
		radice.SetActive(false);
		Controller controller = radice.AddComponent<Controller>();
		controller.coloreRosso = Color.red;
		controller.coloreBlu = Color.blue;
		// Must run before the loop further down, which names one selection button after each game.
		Giochi = CreaGiochi();

		GameObject ui = Figlio(radice, "UI");
		controller.UI = ui;
		controller.UI_gruppoPunteggio = Figlio(ui, "GruppoPunteggio");
		controller.UI_gruppoUscita = Figlio(ui, "GruppoUscita");
		controller.scrittaPuntiROSSO = Figlio<TextMeshProUGUI>(controller.UI_gruppoPunteggio, "PuntiRosso");
		controller.scrittaPuntiBLU = Figlio<TextMeshProUGUI>(controller.UI_gruppoPunteggio, "PuntiBlu");
		controller.turnoGiocatoreRosso = Figlio(ui, "TurnoRosso");
		controller.turnoGiocatoreRossoBlocco = Figlio(ui, "TurnoRossoBlocco");
		controller.turnoGiocatoreBlu = Figlio(ui, "TurnoBlu");
		controller.turnoGiocatoreBluBlocco = Figlio(ui, "TurnoBluBlocco");
		// The two victory banners start hidden; Figlio's third argument leaves a child inactive.
		controller.vittoriaRossa = Figlio(ui, "VittoriaRossa", false);
		controller.vittoriaBlu = Figlio(ui, "VittoriaBlu", false);
		controller.mascheraScrollView = Figlio<RectMask2D>(ui, "Maschera");
		controller.suonoVittoria = Figlio<AudioSource>(radice, "SuonoVittoria");
		// A clip of 88200 samples on one channel at 44100 Hz, so 88200 / 44100 = 2 seconds long,
		// not streamed.
		controller.suonoVittoria.clip = AudioClip.Create("vittoria", 88200, 1, 44100, false);
		controller.loader = Figlio(ui, "Loader", false);
		controller.pulsanteRimuoviAd = Figlio(ui, "RimuoviAd");
		controller.pulsanteGrazieDellAcquisto = Figlio(ui, "GrazieDellAcquisto");
		controller.toastUscita = Figlio(ui, "ToastUscita", false);

		Cooldown cooldown = Figlio<Cooldown>(ui, "Cooldown");
		cooldown.durataSecondo = 1;
		cooldown.overlay = Figlio(cooldown.gameObject, "Overlay");
		cooldown.tre = Figlio(cooldown.gameObject, "Tre");
		cooldown.due = Figlio(cooldown.gameObject, "Due");
		cooldown.uno = Figlio(cooldown.gameObject, "Uno");
		cooldown.via = Figlio(cooldown.gameObject, "Via");
		controller.cooldown = cooldown;

		// The score bar sits under the score group and keeps a reference back to the Controller.
		FasciaPunteggi fascia = Figlio<FasciaPunteggi>(controller.UI_gruppoPunteggio, "FasciaPunteggi");
		fascia.controller = controller;
		fascia.scrittaPuntiRosso = Figlio<TextMeshProUGUI>(fascia.gameObject, "Rosso");
		fascia.scrittaPuntiBlu = Figlio<TextMeshProUGUI>(fascia.gameObject, "Blu");
		fascia.immagineGiocatoreRosso = Figlio(fascia.gameObject, "ImmagineRosso");
		fascia.immagineGiocatoreBlu = Figlio(fascia.gameObject, "ImmagineBlu");
		fascia.pallini = Figlio(fascia.gameObject, "Pallini");
		fascia.tastoUscita = Figlio(fascia.gameObject, "TastoUscita");
		controller.fasciaPunteggi = fascia;

		controller.menu = Figlio(ui, "Menu");
		controller.menuScrollView = Figlio(controller.menu, "ScrollView");
		controller.scrollViewLogo = Figlio(controller.menuScrollView, "Loghi");
		// One selection button per game, each named after its Gioco, so the list follows the order
		// of NomiGiochi.
		foreach (Gioco gioco in Giochi)
			Figlio<BottoneSelezioneGiocoAnimazioneNuovaScena>(controller.scrollViewLogo, gioco.name);

		TopBar topBar = Figlio<TopBar>(ui, "TopBar");
		Figlio(topBar.gameObject, "Logo");
		Figlio(topBar.gameObject, "RimuoviAds");
		Figlio(topBar.gameObject, "Grazie");
		controller.topBar = topBar;

		CrossPromotion crossPromotion = Figlio<CrossPromotion>(ui, "CrossPromotion");
		crossPromotion.interfaccia = Figlio(crossPromotion.gameObject, "Interfaccia", false);
		crossPromotion.accensioniNecessarie = 2;
		// These two games are shared: the same array is passed to CreaMoreGames below.
		crossPromotion.listaGiochi = new[] { GiocoDaPromuovere("GiocoA"), GiocoDaPromuovere("GiocoB") };
		crossPromotion.video = Figlio<VideoStreaming>(crossPromotion.interfaccia, "Video");
		// The video player is added to the same object as its VideoStreaming.
		crossPromotion.video.videoPlayer = crossPromotion.video.gameObject.AddComponent<VideoPlayer>();
		crossPromotion.scrittaNomeGioco = new Scritta { gameObject = Figlio<TextMeshProUGUI>(crossPromotion.interfaccia, "Nome").gameObject, componenti = new Scritta.Componenti() };
		crossPromotion.scrittaNomeGioco.AggiornaComponenti();
		controller.crossPromotion = crossPromotion;

		// Runs after listaGiochi is set, because it copies that array into MoreGames' own list.
		CreaMoreGames(radice, crossPromotion.listaGiochi);

		ValutaApp valuta = Figlio<ValutaApp>(ui, "ValutaApp");
		valuta.linkPlayStoreAndroid = valuta.linkAppStoreIOS = "com.example.duegiocatori";
		valuta.accensioniNecessarie = 5;
		valuta.giorniNecessari = 3;
		valuta.parametriMail = new ValutaApp.ParametriMail { mail = "support@example.com", oggetto = "Feedback", messaggio = "Hi, I would like to say:" };
		valuta.finestraValutazione = Figlio(valuta.gameObject, "Finestra", false);

		DownloadCounter contatore = Figlio<DownloadCounter>(ui, "DownloadCounter");
		contatore.urlFilePHP = System.Environment.GetEnvironmentVariable("DOWNLOAD_COUNTER_URL") ?? "";
		contatore.delay = 1;

		// ControllerMenu is made before CreaSchermate, which hangs its overlay and OpzioniManager
		// under this object and fills its fields.
		ControllerMenu controllerMenu = Figlio<ControllerMenu>(radice, "ControllerMenu");
		controller.controllerMenu = controllerMenu;
		CreaSchermate(controller, controllerMenu);

		Figlio<VirtualBox>(radice, "VirtualBox");
		// CreaServizi reads pulsanteRimuoviAd, so it must follow the line that creates that child.
		CreaServizi(controller, radice, ui);

		// The touches: the UI's pointers and the pieces' touches, through the scene's own camera.
		Figlio<UnityEngine.EventSystems.EventSystem>(radice, "EventSystem");
		Figlio<GestoreTocchi>(radice, "GestoreTocchi");
		// The camera is a top-level object, not under the root, and is active at once; the
		// MainCamera tag makes it Camera.main, placed 10 units back along z.
		new GameObject("Main Camera", typeof(Camera)) { tag = "MainCamera" }.transform.position = new Vector3(0, 0, -10);

		// Awake and OnEnable now run on the components of every active child; screens and
		// templates made with attivo false stay dormant until something turns them on.
		radice.SetActive(true);
		return controller;
	}

	/// <summary>The product that removes the ads, as the store knows it.</summary>
	public const string IdRimuoviAds = "remove_ads";

	/// <summary>Ads, purchases, notifications and the app's start.</summary>
	static void CreaServizi(Controller controller, GameObject radice, GameObject ui)
	{
		// Needs controller.pulsanteRimuoviAd already set. The no-ads popup starts hidden, with its
		// buy and thank-you children inside it.
		AdManager ads = Figlio<AdManager>(radice, "AdManager");
		ads.gameIdAndroid = ads.gameIdApple = "stand-in";
		ads.noAdsPopup = Figlio(ui, "NoAdsPopup", false);
		ads.noAdsPopupButton = Figlio(ads.noAdsPopup, "Compra");
		ads.noAdsPopupThankYou = Figlio(ads.noAdsPopup, "Grazie");

		IAPManager acquisti = Figlio<IAPManager>(radice, "IAPManager");
		// A non-consumable product, so the store treats it as bought once; on success its
		// UnityEvent calls RimuoviAds on this AdManager.
		var rimuoviAds = new ProdottoIAP { idProdotto = IdRimuoviAds, tipo = UnityEngine.Purchasing.ProductType.NonConsumable, callbackSuccesso = new UnityEngine.Events.UnityEvent() };
		rimuoviAds.callbackSuccesso.AddListener(ads.RimuoviAds);
		acquisti.listaProdotti = new[] { rimuoviAds };

		// The tap goes through IAPManager.Instance at tap time, not through the local acquisti.
		Bottone pulsante = controller.pulsanteRimuoviAd.AddComponent<Bottone>();
		pulsante.Attiva(true);
		pulsante.callback.onTap.AddRuntimeListener(() => IAPManager.Instance.Acquista(IdRimuoviAds));
		PrezzoLocalizzato prezzo = Figlio<PrezzoLocalizzato>(controller.pulsanteRimuoviAd, "Prezzo");
		prezzo.idProdotto = IdRimuoviAds;
		var etichetta = new Scritta { gameObject = prezzo.gameObject, componenti = new Scritta.Componenti() };
		// The text component is added before AggiornaComponenti, so it is already on the object
		// when the Scritta is refreshed.
		prezzo.gameObject.AddComponent<TextMeshProUGUI>();
		etichetta.AggiornaComponenti();
		// scritta is set through Imposta, which also reaches non-public fields.
		Imposta(prezzo, "scritta", etichetta);

		var notifiche = Figlio<CalveNor.TwoPlayers.Notifications.NotificationsView>(radice, "NotificationsView");
		// Each notification carries an English and an Italian text.
		notifiche.notifications = new[]
		{
			Tradotta("Notifica1", (SystemLanguage.English, "Your friend is waiting for a rematch!"), (SystemLanguage.Italian, "Il tuo amico aspetta la rivincita!")),
			Tradotta("Notifica2", (SystemLanguage.English, "New challenges are waiting for you two."), (SystemLanguage.Italian, "Nuove sfide vi aspettano."))
		};
		Figlio<CalveNor.TwoPlayers.Singleton.AppController>(radice, "AppController");
		MusicManager musica = Figlio<MusicManager>(radice, "MusicManager");
		// Takes the AudioSource already on the MusicManager's object; without one this is null and
		// the next line throws.
		musica.audioSource = musica.GetComponent<AudioSource>();
		musica.audioSource.loop = true;
		Figlio<AudioManager>(radice, "AudioManager").numeroCanali = 17;
	}

	/// <summary>
	/// The more-games list as the player's Resources folder holds it, for MoreGames.Istanzia: a
	/// card template, whose copies go in its content, and the games it lists.
	/// </summary>
	static void CreaMoreGames(GameObject radice, GiocoMoreGames[] giochi)
	{
		// The screen and its card template start inactive, so copies made from the template by
		// Instantiate start inactive too.
		GameObject schermata = Figlio(radice, "MoreGames", false);
		MoreGames moreGames = schermata.AddComponent<MoreGames>();
		GameObject prefab = Figlio(schermata, "Scheda", false);
		SchedaMoreGames scheda = prefab.AddComponent<SchedaMoreGames>();
		scheda.scrittaTitolo = Figlio<Text>(prefab, "Titolo");
		scheda.videoPlayer = prefab.AddComponent<VideoPlayer>();
		scheda.rawImage = Figlio<RawImage>(prefab, "Anteprima");
		scheda.scriptLinkUrl = prefab.AddComponent<ApriLinkUrl>();
		moreGames.prefabScheda = prefab;
		// Cards are placed and scrolled in the same RectTransform, which Figlio gives every child.
		moreGames.containerSchede = moreGames.contenutoScrollRect = Figlio(schermata, "Contenuto").GetComponent<RectTransform>();
		moreGames.limiteVideoAlto = Figlio(schermata, "Alto").transform;
		moreGames.limiteVideoBasso = Figlio(schermata, "Basso").transform;
		// The video bounds sit 100 units above and below the screen's origin, 200 apart.
		moreGames.limiteVideoAlto.localPosition = new Vector3(0, 100);
		moreGames.limiteVideoBasso.localPosition = new Vector3(0, -100);
		moreGames.transizione = schermata.AddComponent<Transizione>();
		// Adds to the list MoreGames already holds instead of replacing it.
		moreGames.listaGiochi.AddRange(giochi);
		Resources.Register("MoreGames", schermata);
	}

	/// <summary>A game the cross promotion and the more-games cards show, with its store pages.</summary>
	public static GiocoMoreGames GiocoDaPromuovere(string nome)
	{
		// Name and title are both the given name. For GiocoA the bundle id is com.example.giocoa,
		// and both store links end with that lowercase id, while the video file keeps the original
		// case.
		GiocoMoreGames gioco = ScriptableObject.CreateInstance<GiocoMoreGames>();
		gioco.name = gioco.titoloGioco = nome;
		gioco.bundleId = "com.example." + nome.ToLowerInvariant();
		gioco.linkAndroid = "market://details?id=" + gioco.bundleId;
		gioco.linkIOS = "https://apps.example/" + gioco.bundleId;
		gioco.urlVideoClip = "https://video.example/" + nome + ".mp4";
		return gioco;
	}

	static Gioco[] CreaGiochi()
	{
		// Index and id are equal, so a game's id selects its entry in NomiGiochi; with id 1,
		// stringaGioco is Gioco_Tic-Tac-ToeTitolo.
		var giochi = new Gioco[NomiGiochi.Length];
		for (int id = 0; id < giochi.Length; id++)
		{
			Gioco gioco = ScriptableObject.CreateInstance<Gioco>();
			gioco.name = NomiGiochi[id];
			gioco.id = id;
			gioco.stringaGioco = "Gioco_" + NomiGiochi[id] + "Titolo";
			// Only an English translation, equal to the game's name.
			gioco.nome = Tradotta(NomiGiochi[id], (SystemLanguage.English, NomiGiochi[id]));
			giochi[id] = gioco;
		}
		return giochi;
	}

	/// <summary>The menu's screens, each off until it is opened, with a fade in and out.</summary>
	static void CreaSchermate(Controller controller, ControllerMenu controllerMenu)
	{
		// Every screen below goes through Schermata, so each starts inactive under the menu with
		// fades in and out; the Controller and ControllerMenu fields point at the same screen
		// components.
		GameObject radice = controller.menu;
		controllerMenu.intercettatore = Figlio(controllerMenu.gameObject, "Intercettatore", false);
		// The scroll view gets its own Canvas, which ControllerMenu keeps.
		controllerMenu.canvasScrollView = controller.menuScrollView.AddComponent<Canvas>();
		controllerMenu.toastUscita = controller.toastUscita;

		MenuTutorialVideo tutorial = Schermata<MenuTutorialVideo>(radice, "MenuTutorialVideo", TipoMenu.GiocoSelezionato);
		tutorial.immagineBanner = Figlio<Image>(tutorial.gameObject, "Banner");
		tutorial.immagineBannerMirror = Figlio<Image>(tutorial.gameObject, "BannerMirror");
		tutorial.immagineMaschera = Figlio<Image>(tutorial.gameObject, "Maschera");
		tutorial.backgroundImage = Figlio<RawImage>(tutorial.gameObject, "Sfondo");
		tutorial.gameName = Testo(tutorial.gameObject, "NomeGioco");
		tutorial.videoStreaming = Figlio<VideoStreaming>(tutorial.gameObject, "Video");
		tutorial.videoStreaming.videoPlayer = Figlio<VideoPlayer>(tutorial.videoStreaming.gameObject, "Player");
		tutorial.videoStreaming.rawImage = Figlio<RawImage>(tutorial.videoStreaming.gameObject, "Immagine");
		tutorial.videoStreaming.thumbnailRawImage = Figlio<RawImage>(tutorial.videoStreaming.gameObject, "Anteprima");
		controllerMenu.menuTutorialVideo = tutorial;

		MenuSelettoreDifficolta selettore = Schermata<MenuSelettoreDifficolta>(radice, "MenuSelettoreDifficolta", TipoMenu.SelettoreDifficolta);
		selettore.velocitaLerp = 10;
		selettore.coloreEasy = Color.green;
		selettore.coloreNormal = Color.yellow;
		selettore.coloreHard = Color.red;
		// A flat curve: value 1 at time 0 and at time 1.
		selettore.curvaCambioDiColore = AnimationCurve.Linear(0, 1, 1, 1);
		selettore.slider = Figlio<Slider>(selettore.gameObject, "Slider");
		selettore.animazioneViso = Figlio<Animation>(selettore.gameObject, "Viso");
		selettore.scritta_Easy = Figlio<TextMeshProUGUI>(selettore.gameObject, "Easy");
		selettore.scritta_Normale = Figlio<TextMeshProUGUI>(selettore.gameObject, "Normale");
		selettore.scritta_Hard = Figlio<TextMeshProUGUI>(selettore.gameObject, "Hard");
		selettore.rotazioneRullo = Figlio(selettore.gameObject, "Rullo").transform;
		selettore.rotazioneRulloEasy = Figlio(selettore.gameObject, "RulloEasy").transform;
		selettore.rotazioneRulloHard = Figlio(selettore.gameObject, "RulloHard").transform;
		selettore.immaginiDaColorare = new[] { Figlio<Image>(selettore.gameObject, "Cornice") };
		Figlio<Image>(selettore.gameObject, "Play").gameObject.AddComponent<Colora>();
		// Find looks up the Play child made on the line above by its name, so the two names must
		// match.
		Figlio<TextMeshProUGUI>(selettore.transform.Find("Play").gameObject, "Scritta");
		controllerMenu.menuSelettoreDifficolta = selettore;

		MenuGiocoSelezionato giocoSelezionato = Schermata<MenuGiocoSelezionato>(controller.menu, "MenuGiocoSelezionato", TipoMenu.GiocoSelezionato);
		giocoSelezionato.immagineBanner = Figlio<Image>(giocoSelezionato.gameObject, "Banner");
		giocoSelezionato.immagineBannerMirror = Figlio<Image>(giocoSelezionato.gameObject, "BannerMirror");
		giocoSelezionato.immagineMaschera = Figlio<Image>(giocoSelezionato.gameObject, "Maschera");
		giocoSelezionato.scrittaTitolo = Testo(giocoSelezionato.gameObject, "Titolo");
		giocoSelezionato.scrittaDescrizione = Testo(giocoSelezionato.gameObject, "Descrizione");
		giocoSelezionato.scrollViewDaDisattivare = controller.menuScrollView;
		giocoSelezionato.pulsanteTutorial = Figlio(giocoSelezionato.gameObject, "Tutorial");
		giocoSelezionato.specificheScene = Figlio(giocoSelezionato.gameObject, "SpecificheScene");
		// The selected-game screen and the difficulty selector point at each other, so both must
		// exist before these links are set.
		giocoSelezionato.menuSelettoreDifficolta = selettore;
		giocoSelezionato.menuTutorialVideo = tutorial;
		controller.menuGiocoSelezionato = giocoSelezionato.gameObject;
		controller.scriptMenuGiocoSelezionato = giocoSelezionato;
		controllerMenu.menuGiocoSelezionato = giocoSelezionato;
		selettore.menuGiocoSelezionato = giocoSelezionato;

		OpzioniManager gestoreOpzioni = Figlio<OpzioniManager>(controllerMenu.gameObject, "OpzioniManager");
		// The render pipeline asset is a fresh instance, set by reflection.
		Imposta(gestoreOpzioni, "impostazioniRenderPipeline", ScriptableObject.CreateInstance<UnityEngine.Rendering.Universal.UniversalRenderPipelineAsset>());
		gestoreOpzioni.opzioniGrafiche.fpsMassimi = 60;
		gestoreOpzioni.opzioniGrafiche.renderScale = 1;
		MenuOpzioni opzioni = Schermata<MenuOpzioni>(controller.menu, "MenuOpzioni", TipoMenu.Opzioni);
		opzioni.sliderVolume = Figlio<Slider>(opzioni.gameObject, "Volume");
		// Volume keeps the slider's default range of 0 to 1. Render scale gets 0.5 to 2 and FPS
		// gets 15 to 120, ranges that contain the starting values 1 and 60 set above.
		opzioni.sliderVolume.onValueChanged.AddListener(gestoreOpzioni.SetVolumeGlobale);
		opzioni.sliderRisoluzione = Figlio<Slider>(opzioni.gameObject, "Risoluzione");
		opzioni.sliderRisoluzione.minValue = 0.5f;
		opzioni.sliderRisoluzione.maxValue = 2;
		opzioni.sliderRisoluzione.onValueChanged.AddListener(gestoreOpzioni.SetRenderScale);
		opzioni.sliderFPSmassimi = Figlio<Slider>(opzioni.gameObject, "FPS");
		opzioni.sliderFPSmassimi.minValue = 15;
		opzioni.sliderFPSmassimi.maxValue = 120;
		opzioni.sliderFPSmassimi.onValueChanged.AddListener(gestoreOpzioni.SetFpsMassimi);
		GameObject targeted = Figlio(opzioni.gameObject, "TargetedAds");
		TargetedAdsButton bottoneTargeted = targeted.AddComponent<TargetedAdsButton>();
		// TargetedAdsButton's fields are filled through Imposta, one reflection call per field;
		// the three arrays each hold two entries.
		Imposta(bottoneTargeted, "onChild", Figlio(targeted, "On").transform);
		Imposta(bottoneTargeted, "offChild", Figlio(targeted, "Off").transform);
		Imposta(bottoneTargeted, "onCheckIconChild", Figlio(targeted, "Spunta").transform);
		Imposta(bottoneTargeted, "onBackgroundImage", Figlio<Image>(targeted, "Sfondo"));
		Imposta(bottoneTargeted, "onCheckIconImage", Figlio<Image>(targeted, "IconaSpunta"));
		Imposta(bottoneTargeted, "backgroundColors", new[] { Color.green, Color.grey });
		Imposta(bottoneTargeted, "checkIconColors", new[] { Color.white, Color.black });
		Imposta(bottoneTargeted, "localPositions", new[] { new Vector3(20, 0), new Vector3(-20, 0) });
		controller.menuOpzioni = opzioni.gameObject;
		controllerMenu.menuOpzioni = opzioni;

		MenuSuggestion suggerimenti = Schermata<MenuSuggestion>(controller.menu, "MenuSuggerimento", TipoMenu.Suggerimento);
		suggerimenti.inputField = Figlio<TMP_InputField>(suggerimenti.gameObject, "Testo");
		// The text itself is ignored; every change reruns ValidaInputField.
		suggerimenti.inputField.onValueChanged.AddListener(testo => suggerimenti.ValidaInputField());
		suggerimenti.bottoneInvia = Figlio<Bottone>(suggerimenti.gameObject, "Invia");
		suggerimenti.bottoneInvia.callback.onTap.AddRuntimeListener(suggerimenti.Invia);
		suggerimenti.ringraziamento = Figlio(suggerimenti.gameObject, "Grazie", false);
		controller.menuSuggerimento = suggerimenti.gameObject;
		controllerMenu.menuSuggerimenti = suggerimenti;

		controllerMenu.menuStart = Schermata<MenuStart>(radice, "MenuStart", TipoMenu.Start);
		// The start screen is the only one whose back button is off, since Schermata turns it on
		// for every screen.
		controllerMenu.menuStart.canUseBackButton = false;

		MenuWebView webView = Schermata<MenuWebView>(radice, "MenuWebView", TipoMenu.ScrollView);
		// Testo adds a Traduzione_UI; GetComponent then fetches the TextMeshProUGUI beside it,
		// which is a TMP_Text.
		Imposta(webView, "titleText", Testo(webView.gameObject, "Titolo").GetComponent<TMP_Text>());
		Imposta(webView, "contentRectTransform", Figlio(webView.gameObject, "Contenuto").GetComponent<RectTransform>());
		GameObject pagina = Figlio(webView.gameObject, "Pagina", false);
		pagina.AddComponent<Hint>();
		Imposta(webView, "webViewGameObject", pagina);
		webView.privacyPolicyL10n = Tradotta("PrivacyPolicy", (SystemLanguage.English, "Privacy policy"), (SystemLanguage.Italian, "Informativa sulla privacy"));
		webView.termsL10n = Tradotta("Terms", (SystemLanguage.English, "Terms of use"), (SystemLanguage.Italian, "Termini di utilizzo"));

		// All seven screens go into ControllerMenu's list in this order.
		controllerMenu.menu.AddRange(new MenuInterfaccia[] { tutorial, selettore, giocoSelezionato, opzioni, suggerimenti, controllerMenu.menuStart, webView });
	}

	/// <summary>
	/// Creates an inactive child named nome carrying a Transizione, the screen component T and a
	/// CanvasGroup; every screen starts with canUseBackButton on.
	/// </summary>
	static T Schermata<T>(GameObject padre, string nome, TipoMenu tipo) where T : MenuInterfaccia
	{
		GameObject oggetto = Figlio(padre, nome, false);
		var transizione = oggetto.AddComponent<Transizione>();
		transizione.ENTRATA = transizione.USCITA = true;
		// The loop can change each animation in place only because AnimazioneCompleta is a
		// reference type, since fields of a struct loop variable cannot be assigned. Both fades
		// use opacita 0 and a durata of 0.25 s.
		foreach (Transizione.AnimazioneCompleta animazione in new[] { transizione.animazioneEntrata, transizione.animazioneUscita })
		{
			animazione.OPACITA = true;
			animazione.opacita.opacita = 0;
			animazione.opacita.parametri.durata = 0.25f;
		}
		T schermata = oggetto.AddComponent<T>();
		schermata.tipoMenu = tipo;
		schermata.canUseBackButton = true;
		schermata.transizione = transizione;
		schermata.canvasGroup = oggetto.AddComponent<CanvasGroup>();
		return schermata;
	}

	/// <summary>
	/// Makes a TextMeshProUGUI child with a Traduzione_UI on it, set to use the global string.
	/// </summary>
	static Traduzione_UI Testo(GameObject padre, string nome)
	{
		Traduzione_UI traduzione = Figlio<TextMeshProUGUI>(padre, nome).gameObject.AddComponent<Traduzione_UI>();
		traduzione.usaStringaGlobale = true;
		return traduzione;
	}

	/// <summary>
	/// Makes one Traduzione per pair, in the order given; with no pairs the list is empty.
	/// </summary>
	static StringaTradotta Tradotta(string nome, params (SystemLanguage lingua, string testo)[] traduzioni)
	{
		StringaTradotta stringa = ScriptableObject.CreateInstance<StringaTradotta>();
		stringa.name = nome;
		stringa.listaTraduzioni = System.Array.ConvertAll(traduzioni, t => new Traduzione { lingua = t.lingua, stringaTradotta = t.testo });
		return stringa;
	}

	/// <summary>
	/// GetField also finds public inherited fields, but not private ones declared on a base class.
	/// A name it cannot find gives null, and SetValue then throws NullReferenceException.
	/// </summary>
	static void Imposta(object oggetto, string campo, object valore)
	{
		oggetto.GetType().GetField(campo, BindingFlags.Instance | BindingFlags.NonPublic | BindingFlags.Public).SetValue(oggetto, valore);
	}

	/// <summary>
	/// Every child gets a RectTransform, even service objects. SetParent with false keeps the local
	/// defaults instead of the world pose. An active child still stays inactive in the hierarchy
	/// while any parent is off.
	/// </summary>
	public static GameObject Figlio(GameObject padre, string nome, bool attivo = true)
	{
		var figlio = new GameObject(nome, typeof(RectTransform));
		figlio.transform.SetParent(padre.transform, false);
		figlio.SetActive(attivo);
		return figlio;
	}

	/// <summary>
	/// Always active; the component is added after the child is parented.
	/// </summary>
	public static T Figlio<T>(GameObject padre, string nome) where T : Component => Figlio(padre, nome).AddComponent<T>();
}

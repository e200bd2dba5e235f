using TMPro;
using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// The boot scene, as the engine would load it: the Controller with the menu and the UI objects its
/// fields point at, all under one root that Controller keeps across scenes. The root is built
/// inactive and then turned on, so every Awake sees its fields set, as after loading a scene.
/// </summary>
public static class BootScene
{
	public static Controller Crea()
	{
		var radice = new GameObject("Controller");
		radice.SetActive(false);
		Controller controller = radice.AddComponent<Controller>();
		controller.coloreRosso = Color.red;
		controller.coloreBlu = Color.blue;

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
		controller.vittoriaRossa = Figlio(ui, "VittoriaRossa");
		controller.vittoriaRossa.SetActive(false);
		controller.vittoriaBlu = Figlio(ui, "VittoriaBlu");
		controller.vittoriaBlu.SetActive(false);
		controller.mascheraScrollView = Figlio<RectMask2D>(ui, "Maschera");
		controller.suonoVittoria = Figlio<AudioSource>(radice, "SuonoVittoria");
		controller.suonoVittoria.clip = AudioClip.Create("vittoria", 88200, 1, 44100, false);
		controller.loader = Figlio(ui, "Loader");
		controller.loader.SetActive(false);
		controller.pulsanteRimuoviAd = Figlio(ui, "RimuoviAd");
		controller.pulsanteGrazieDellAcquisto = Figlio(ui, "GrazieDellAcquisto");
		controller.toastUscita = Figlio(ui, "ToastUscita");
		controller.toastUscita.SetActive(false);

		Cooldown cooldown = Figlio<Cooldown>(ui, "Cooldown");
		cooldown.durataSecondo = 1;
		cooldown.overlay = Figlio(cooldown.gameObject, "Overlay");
		cooldown.tre = Figlio(cooldown.gameObject, "Tre");
		cooldown.due = Figlio(cooldown.gameObject, "Due");
		cooldown.uno = Figlio(cooldown.gameObject, "Uno");
		cooldown.via = Figlio(cooldown.gameObject, "Via");
		controller.cooldown = cooldown;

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
		foreach (Controller.Gioco gioco in System.Enum.GetValues(typeof(Controller.Gioco)))
			Figlio<BottoneSelezioneGiocoAnimazioneNuovaScena>(controller.scrollViewLogo, gioco.ToString());
		controller.menuOpzioni = Figlio(controller.menu, "MenuOpzioni");
		controller.menuOpzioni.SetActive(false);
		controller.menuSuggerimento = Figlio(controller.menu, "MenuSuggerimento");
		controller.menuSuggerimento.SetActive(false);
		controller.menuGiocoSelezionato = Figlio(controller.menu, "MenuGiocoSelezionato");
		controller.menuGiocoSelezionato.SetActive(false);
		MenuGiocoSelezionato giocoSelezionato = controller.menuGiocoSelezionato.AddComponent<MenuGiocoSelezionato>();
		giocoSelezionato.scrollViewDaDisattivare = controller.menuScrollView;
		giocoSelezionato.specificheScene = Figlio(controller.menuGiocoSelezionato, "SpecificheScene");
		controller.scriptMenuGiocoSelezionato = giocoSelezionato;

		TopBar topBar = Figlio<TopBar>(ui, "TopBar");
		Figlio(topBar.gameObject, "Logo");
		Figlio(topBar.gameObject, "RimuoviAds");
		Figlio(topBar.gameObject, "Grazie");
		controller.topBar = topBar;

		CrossPromotion crossPromotion = Figlio<CrossPromotion>(ui, "CrossPromotion");
		crossPromotion.interfaccia = Figlio(crossPromotion.gameObject, "Interfaccia");
		crossPromotion.interfaccia.SetActive(false);
		controller.crossPromotion = crossPromotion;

		controller.controllerMenu = Figlio<ControllerMenu>(radice, "ControllerMenu");
		Figlio<VirtualBox>(radice, "VirtualBox");

		radice.SetActive(true);
		return controller;
	}

	public static GameObject Figlio(GameObject padre, string nome)
	{
		var figlio = new GameObject(nome, typeof(RectTransform));
		figlio.transform.SetParent(padre.transform, false);
		return figlio;
	}

	public static T Figlio<T>(GameObject padre, string nome) where T : Component => Figlio(padre, nome).AddComponent<T>();
}

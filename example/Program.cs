using System;
using System.Linq;
using UnityEngine;
using UnityEngine.SceneManagement;

/// <summary>
/// Launches the program as the engine does: the boot scene is created and frames run, then each
/// argument is what a user presses, with the frames that follow it:
///   player            play the last game against the other player
///   cpu:Easy|Normal|Hard   play it against the CPU at that difficulty
///   game:N            make game N the last one played (as the menu saves it)
///   red, blue         a point for that side
///   win:red|win:blue  that side wins the game
///   close             end the game and go back to the menu
///   quit              leave the program
/// and on the menu's screens:
///   open:options|suggestions|tutorial|privacy|terms|start   open that screen
///   back              the phone's back button
///   pick:N            the button of game N on the menu: its detail screen
///   vs:cpu|vs:player  the detail screen's VS buttons
///   slider:X          the difficulty slider moved to X (0 to 1)
///   play              the difficulty screen's Play
///   accept|reject     the start screen's Play and reject buttons
/// and: buy (the remove-ads button), pause and resume (the app leaves and comes back).
/// On the suggestions screen: type:TEXT types into its field, send presses its send button.
/// On the options screen: volume:X, resolution:X, fps:X drag that slider to X along it (0 to 1).
/// The rating prompt's buttons: rate:yes|no|later|mail. open:moregames opens the more-games list,
/// moregames:N presses the button of its card N (from 1); promo:watch|no press the cross
/// promotion's buttons. Each link opened is printed.
/// A game's scene and its fingers, in world units of the game's camera, each followed by a tenth
/// of a second of frames:
///   scene:NAME        load that scene (a mini-game's is its controller's name)
///   touch:F:x,y       finger F down there; move:F:x,y moves it; lift:F lifts it
///   tap:x,y           finger 0 pressed and lifted there
///   wait:S            S seconds of frames, in real time (the network's answers arrive meanwhile)
/// </summary>
public static class Program
{
	public static void Main(string[] args)
	{
		UnityEngine.Purchasing.StandInStore.Prices[BootScene.IdRimuoviAds] = "0,99 €";
		ScenaGioco.RegistraTutte();
		Controller controller = BootScene.Crea();
		ControllerMenu menu = controller.controllerMenu;
		Engine.Run(1);
		Stato(controller, "launch");

		int linkAperti = Engine.OpenedUrls.Count;
		foreach (string arg in args)
		{
			string[] parti = arg.Split(':');
			float secondi = 1.5f;
			switch (parti[0])
			{
				case "player": controller.GiocoPlayerVSPlayer(); break;
				case "cpu":
					Difficolta difficolta = (Difficolta)Enum.Parse(typeof(Difficolta), parti[1], true);
					GlobalData.instance.DifficoltaScelta(difficolta);
					controller.GiocoPlayerVSCPU(difficolta);
					break;
				case "game": PlayerPrefs.SetInt("ultimogioco", int.Parse(parti[1])); break;
				case "red": controller.Punto(Giocatore.ROSSO, 1); break;
				case "blue": controller.Punto(Giocatore.BLU, 1); break;
				case "win": controller.Vittoria(parti[1] == "red" ? Giocatore.ROSSO : Giocatore.BLU); break;
				case "close": controller.ChiudiScena(); break;
				case "quit": controller.Esci(); break;
				case "open": Apri(menu, parti[1]); break;
				case "back":
					Input.SetKey(KeyCode.Escape, true);
					Engine.Step();
					Input.SetKey(KeyCode.Escape, false);
					break;
				case "pick":
					var dettaglio = (MenuGiocoSelezionato)menu.menuGiocoSelezionato;
					dettaglio.CaricaMenu(BootScene.Giochi[int.Parse(parti[1])]);
					menu.ImpostaMenuAperto(dettaglio);
					dettaglio.Entra();
					break;
				case "vs":
					if (parti[1] == "cpu") ((MenuGiocoSelezionato)menu.menuGiocoSelezionato).PremiPulsanteVSCPU();
					else ((MenuGiocoSelezionato)menu.menuGiocoSelezionato).PremiPulsanteVSHuman();
					break;
				case "slider": ((MenuSelettoreDifficolta)menu.menuSelettoreDifficolta).slider.value = float.Parse(parti[1], System.Globalization.CultureInfo.InvariantCulture); break;
				case "play": ((MenuSelettoreDifficolta)menu.menuSelettoreDifficolta).PremiPlay(); break;
				case "accept": menu.menuStart.PlayPressed(); break;
				case "reject": menu.menuStart.PlayRejectPressed(); break;
				case "buy": Premi(controller.pulsanteRimuoviAd.GetComponent<Bottone>()); break;
				case "pause": Engine.ApplicationPause(true); break;
				case "resume": Engine.ApplicationPause(false); break;
				case "type": ((MenuSuggestion)menu.menuSuggerimenti).inputField.text = arg.Substring("type:".Length); break;
				case "send": Premi(((MenuSuggestion)menu.menuSuggerimenti).bottoneInvia); break;
				case "volume": Trascina(((MenuOpzioni)menu.menuOpzioni).sliderVolume, parti[1]); break;
				case "resolution": Trascina(((MenuOpzioni)menu.menuOpzioni).sliderRisoluzione, parti[1]); break;
				case "fps": Trascina(((MenuOpzioni)menu.menuOpzioni).sliderFPSmassimi, parti[1]); break;
				case "rate":
					ValutaApp valuta = controller.GetComponentInChildren<ValutaApp>(true);
					if (parti[1] == "yes") valuta.ValutaYes();
					else if (parti[1] == "no") valuta.ValutaNo();
					else if (parti[1] == "later") valuta.ValutaDopo();
					else valuta.SpedisciMail();
					break;
				case "moregames":
					SchedaMoreGames[] schede = UnityEngine.Object.FindObjectOfType<MoreGames>().GetComponentsInChildren<SchedaMoreGames>();
					schede[int.Parse(parti[1]) - 1].scriptLinkUrl.ApriLink();
					break;
				case "promo":
					if (parti[1] == "watch") controller.crossPromotion.BottoneGuardaAppPremuto();
					else controller.crossPromotion.BottoneNonMiInteressaPremuto();
					break;
				case "scene": SceneManager.LoadScene(parti[1]); break;
				case "touch":
				case "move": Input.SetFinger(int.Parse(parti[1]), Schermo(parti[2])); secondi = 0.1f; break;
				case "lift": Input.LiftFinger(int.Parse(parti[1])); secondi = 0.1f; break;
				case "tap":
					Input.SetFinger(0, Schermo(parti[1]));
					Engine.Step();
					Input.LiftFinger(0);
					secondi = 0.1f;
					break;
				case "wait":
					// In real time, so that what the network is doing arrives meanwhile.
					for (float t = 0; t < float.Parse(parti[1], System.Globalization.CultureInfo.InvariantCulture); t += 1f / 60)
					{
						Engine.Step();
						System.Threading.Thread.Sleep(16);
					}
					secondi = 0;
					break;
				default: Console.Error.WriteLine("unknown input: " + arg); Environment.Exit(2); break;
			}
			Engine.Run(secondi);
			for (; linkAperti < Engine.OpenedUrls.Count; linkAperti++)
				Console.WriteLine("opened " + Engine.OpenedUrls[linkAperti]);
			Stato(controller, arg);
			if (Engine.QuitRequested) break;
		}
	}

	static void Apri(ControllerMenu menu, string schermata)
	{
		switch (schermata)
		{
			case "options": menu.ApriMenuOpzioni(); break;
			case "suggestions": menu.ApriMenuSuggerimenti(); break;
			case "tutorial": menu.OpenMenuTutorialVideo(); break;
			case "privacy": menu.OpenMenuWebViewPrivacyPolicy(); break;
			case "terms": menu.OpenMenuWebViewTerms(); break;
			case "start": menu.StartCoroutine(menu.OpenAndWaitForMenuStartCo()); break;
			case "moregames": MoreGames.Istanzia(); break;
			default: Console.Error.WriteLine("unknown screen: " + schermata); Environment.Exit(2); break;
		}
	}

	/// <summary>A press and a release on the button, as a finger taps it.</summary>
	static void Premi(Bottone bottone)
	{
		bottone.OnPointerDown();
		bottone.OnPointerUp();
	}

	/// <summary>The slider's handle dragged to that share of its length.</summary>
	static void Trascina(UnityEngine.UI.Slider slider, string quota)
		=> slider.value = Mathf.Lerp(slider.minValue, slider.maxValue, float.Parse(quota, System.Globalization.CultureInfo.InvariantCulture));

	/// <summary>The screen point a finger presses to touch "x,y" in the world of the game's camera.</summary>
	static Vector2 Schermo(string xy)
	{
		float[] punto = Array.ConvertAll(xy.Split(','), v => float.Parse(v, System.Globalization.CultureInfo.InvariantCulture));
		return Camera.main.WorldToScreenPoint(new Vector3(punto[0], punto[1], 0));
	}

	static void Stato(Controller controller, string dopo)
	{
		ControllerLivello livello = UnityEngine.Object.FindObjectOfType<ControllerLivello>();
		OpzioniManager opzioni = controller.GetComponentInChildren<OpzioniManager>(true);
		ValutaApp valuta = controller.GetComponentInChildren<ValutaApp>(true);
		string gioco = livello == null ? "" : $", game {livello.GetType().Name}: red {livello.punteggioRosso}, blue {livello.punteggioBlu}, " +
			$"won {livello.vinto}, CPU {livello.CPU} ({livello.impostazioneDifficolta})";
		string schermate = string.Join(",", controller.controllerMenu.menu.Where(m => m.gameObject.activeInHierarchy).Select(m => m.name));
		Console.WriteLine($"== after {dopo}: launches {PlayerPrefs.GetInt("accensioni")}, red {controller.vittorieRosse}, blue {controller.vittorieBlu}, " +
			$"scene {SceneManager.GetActiveScene().name}, menu {(controller.menu.activeSelf ? "open" : "closed")}, " +
			$"loader {(controller.loader.activeSelf ? "shown" : "hidden")}, CPU {controller.CPU} ({controller.impostazioneDifficolta}), " +
			$"won {controller.vinto}, ads {(controller.removeAds ? "removed" : "on")}, screens [{schermate}], " +
			$"remove-ads price {controller.pulsanteRimuoviAd.GetComponentInChildren<TMPro.TMP_Text>().text}, options volume {opzioni.opzioniAudio.volume:0.##} " +
			$"resolution {opzioni.opzioniGrafiche.renderScale:0.##} fps {opzioni.opzioniGrafiche.fpsMassimi}, rating prompt {(valuta.finestraValutazione.activeSelf ? "shown" : "hidden")}, " +
			$"cross promotion {(controller.crossPromotion.interfaccia.activeSelf ? "shown" : "hidden")}{gioco}");
	}
}

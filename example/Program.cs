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
/// </summary>
public static class Program
{
	public static void Main(string[] args)
	{
		Controller controller = BootScene.Crea();
		Engine.Run(1);
		Stato(controller, "launch");

		foreach (string arg in args)
		{
			string[] parti = arg.Split(':');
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
				default: Console.Error.WriteLine("unknown input: " + arg); Environment.Exit(2); break;
			}
			Engine.Run(1.5f);
			Stato(controller, arg);
			if (Engine.QuitRequested) break;
		}
	}

	static void Stato(Controller controller, string dopo)
	{
		Console.WriteLine($"== after {dopo}: launches {PlayerPrefs.GetInt("accensioni")}, red {controller.vittorieRosse}, blue {controller.vittorieBlu}, " +
			$"scene {SceneManager.GetActiveScene().name}, menu {(controller.menu.activeSelf ? "open" : "closed")}, " +
			$"loader {(controller.loader.activeSelf ? "shown" : "hidden")}, CPU {controller.CPU} ({controller.impostazioneDifficolta}), " +
			$"won {controller.vinto}, ads {(controller.removeAds ? "removed" : "on")}");
	}
}

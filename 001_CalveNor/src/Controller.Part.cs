using System.Collections.Generic;
using UnityEngine;

public partial class Controller
{
		/// <summary>
		/// The games whose scenes SelezionaScena loads; the value is what PlayerPrefs keeps as
		/// "ultimogioco". Inside Controller this name stands for the scene, not for the Gioco asset.
		/// </summary>
		public enum Gioco
		{
				pong,
				tris,
				espana,
				coppia,
				tic_tac_toe,
				tombola,
				coin,
				ballsorting,
				gomoku,
				dabble,
				dama_italiana,
				filler,
				spaceHockey,
				mini_golf,
				cappotto,
				runner
		}

		/// <summary>
		/// The red and blue totals as FasciaPunteggi shows them.
		/// </summary>
		public Punteggio punteggio => new Punteggio(vittorieRosse, vittorieBlu);

		public class Punteggio
		{
				private readonly Dictionary<Giocatore, int> punti;

				public Punteggio(int rosso, int blu)
				{
						punti = new Dictionary<Giocatore, int> { { Giocatore.ROSSO, rosso }, { Giocatore.BLU, blu } };
				}

				public Dictionary<Giocatore, int> Get() => punti;
		}

		/// <summary>
		/// Once ads are removed the remove-ads button gives way to the thank-you one.
		/// </summary>
		private void VuoleIlPulsanteDiRimozioneAddVisibile()
		{
				pulsanteRimuoviAd.SetActive(!removeAds);
				pulsanteGrazieDellAcquisto.SetActive(removeAds);
		}

		/// <summary>
		/// Starts the game chosen on the menu, which becomes the last one played, in the mode
		/// chosen: against the CPU at the difficulty chosen, unless it is locked, or two players.
		/// </summary>
		public void Entra(SystemLanguage lingua)
		{
				if (GlobalData.instance.giocatori == 1 && GlobalData.instance.IsDifficoltaBloccata(impostazioneDifficolta))
						return;
				if (controllerMenu.giocoCorrente != null)
						PlayerPrefs.SetInt("ultimogioco", controllerMenu.giocoCorrente.id);
				if (GlobalData.instance.giocatori == 1)
						GiocoPlayerVSCPU(impostazioneDifficolta);
				else
						GiocoPlayerVSPlayer();
		}

		/// <summary>
		/// Seconds since the selected game started.
		/// </summary>
		private float CalculaTempoConsumato()
		{
				return Time.time - playStartedAt;
		}
}

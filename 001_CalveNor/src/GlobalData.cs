using UnityEngine;

/// <summary>
/// What the menus share about the game being chosen: the game, the players, the difficulty.
/// </summary>
public class GlobalData
{
	public static GlobalData instance { get; } = new GlobalData();

	public StringaTradotta gioco;
	public bool statoTutorialVisto;
	public int idCoppiaGiocatore1 = -1;
	public int idCoppiaGiocatore2 = -1;
	public int giocatori = 2;

	public bool rimuoviAdsPremuto => Controller.Instance != null && Controller.Instance.removeAds;

	public void DifficoltaScelta(Difficolta difficolta)
	{
		Controller.Instance.impostazioneDifficolta = difficolta;
	}

	/// <summary>The level of a difficulty, as the unlocks count it.</summary>
	public int DifficoltaPerVideoAds(Difficolta difficolta) => (int)difficolta;

	/// <summary>
	/// The highest level open for the game, kept in PlayerPrefs under the game's name; every
	/// level is open unless a lower one is kept.
	/// </summary>
	public int prendiDifficoltaMassima(StringaTradotta gioco) => PlayerPrefs.GetInt(ChiaveDifficoltaMassima(gioco), (int)Difficolta.Hard);

	public static string ChiaveDifficoltaMassima(StringaTradotta gioco) => "difficoltaMassima" + (gioco != null ? gioco.name : "");

	public bool IsDifficoltaBloccata(Difficolta difficolta) => DifficoltaPerVideoAds(difficolta) > prendiDifficoltaMassima(gioco);

	/// <summary>Both ways of playing are open.</summary>
	public bool ControllaUnlockTipo(UnlockOggetto.Tipo tipo) => true;

	/// <summary>The game entered last, by name.</summary>
	public string giocoInCorso;

	public void EntraNelGioco(string nomeGioco, bool primoAccesso)
	{
		giocoInCorso = nomeGioco;
	}
}

using UnityEngine;

public static class MetodiStatici2PlayerGames
{
    #region Giocatore
    /// <summary> Torna il giocatore, quello inverso! </summary>
    public static Giocatore Inverso(this Giocatore giocatore) => giocatore == Giocatore.Blu ? Giocatore.Rosso : Giocatore.Blu;
    public static bool IsBlu(this Giocatore giocatore) => giocatore == Giocatore.Blu;
    public static bool IsRosso(this Giocatore giocatore) => giocatore == Giocatore.Rosso;

    extension(Giocatore giocatore)
    {
        /// <summary>The player's number, as the games count them: 1 for red, 2 for blue.</summary>
        public int id => giocatore == Giocatore.Blu ? 2 : 1;
    }
    #endregion
}

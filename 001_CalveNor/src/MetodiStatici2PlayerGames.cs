using UnityEngine;

public static class MetodiStatici2PlayerGames
{
    #region Giocatore
    /// <summary> Torna il giocatore, quello inverso! </summary>
    public static Giocatore Inverso(this Giocatore giocatore) => giocatore == Giocatore.Blu ? Giocatore.Rosso : Giocatore.Blu;
    public static bool IsBlu(this Giocatore giocatore) => giocatore == Giocatore.Blu;
    public static bool IsRosso(this Giocatore giocatore) => giocatore == Giocatore.Rosso;
    #endregion
}

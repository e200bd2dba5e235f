using System.Collections.Generic;
using UnityEngine;

public class ControllerStercorari : ControllerLivello
{
    public Stercorario stercorarioRosso;
    public Stercorario stercorarioBlu;
    public PallinaLetame letame;
    public AudioClip suonoFischio;
    public Transform lineaTraguardoRossa;
    public Transform lineaTraguardoBlu;
    /// <summary>
    /// Kept private, so only this class can read or change whether a match reset is in progress.
    /// </summary>
    private bool isResettandoMatch;


    /// <summary>
    /// Takes the Giocatore who scores, so the caller picks the side. The ball calls it once it is
    /// over a finish line: the whistle blows, the ball stops where it is, the point goes to the
    /// player, and the match starts again unless that point won the game. A ball still over the
    /// line while the match resets, or after the game is won, scores nothing more.
    /// </summary>
    public void Punto(Giocatore giocatore)
    {
        if (isResettandoMatch || vinto)
            return;
        AudioManager.Instance.Play(suonoFischio);
        letame.Blocca();
        if (!AumentaPunteggioGiocatore(giocatore))
            ResettaMatch();
    }

    public void ResettaMatch()
    {
        if (!isResettandoMatch)
            StartCoroutine(ResettaMatchCoroutine());
    }


    //COROUTINES E DELEGATES
    /// <summary>
    /// The beetles stop for a second, then they and the ball go back to their places and play on.
    /// </summary>
    private System.Collections.IEnumerator ResettaMatchCoroutine()
    {
        isResettandoMatch = true;
        canTap = false;
        yield return new WaitForSeconds(1f);
        letame.Resetta();
        stercorarioRosso.Resetta();
        stercorarioBlu.Resetta();
        canTap = !vinto;
        isResettandoMatch = false;
    }
}

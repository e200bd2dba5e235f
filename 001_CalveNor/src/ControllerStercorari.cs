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
    /// Takes the Giocatore who scores, so the caller picks the side.
    /// </summary>
    public void Punto(Giocatore giocatore)
    {

    }

    public void ResettaMatch()
    {

    }


    //COROUTINES E DELEGATES
    private System.Collections.IEnumerator ResettaMatchCoroutine()
    {
        return null;
    }
}

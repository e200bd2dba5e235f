using System;
using UnityEngine;

/// <summary>
/// A bow's player, as its ArcoArchery reads it: which player it is, the bow angles (z) at which it
/// faces up the screen, where its aims are measured from straight up, its step limits, the range of
/// its draw, and which way its screen is held.
/// </summary>
[Serializable]
public class GiocatoreArchery
{
    public Giocatore giocatore;
    public float angoloMinimo;
    public float angoloMassimo;
    public float passiMinimo;
    public float passiMassimo;
    public Vector2 rangeLunghezza;
    public Orientamento orientamento;
    [ReadOnly] public bool inGioco;

    /// <summary>
    /// The player comes into play: an arrow has been shot in the level.
    /// </summary>
    public void InGioco()
    {
        inGioco = true;
    }
}

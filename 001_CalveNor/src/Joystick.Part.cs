using UnityEngine;

public partial class Joystick
{
    #region Macchinine
    /// <summary>
    /// The stick's axes as its player pushes it: forward and to their right are positive. Blue sits
    /// across the table, so the stick's world direction is turned round for blue.
    /// </summary>
    public Joystick axis => this;
    public float valoreVerticaleFisico => giocatore == Giocatore.BLU ? -direzione.y : direzione.y;
    public float valoreOrizzontaleFisico => giocatore == Giocatore.BLU ? -direzione.x : direzione.x;

    /// <summary>How far the stick is pushed, from 0 at rest to 1 at its reach.</summary>
    public float mod => direzione.magnitude;
    #endregion
}

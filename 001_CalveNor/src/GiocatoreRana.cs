using System;

/// <summary>
/// A frog's player, as Rana reads it: its ordinal in the game, 0 for red and 1 for blue, which is
/// GameManager.turno on that player's turn.
/// </summary>
[Serializable]
public class GiocatoreRana
{
	public Giocatore giocatore;

	public int ordinalIngioco => (int)giocatore;
}

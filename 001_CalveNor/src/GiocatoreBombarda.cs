using System;
using UnityEngine;

/// <summary>
/// A castle's player, as its Bombarda reads it: which player it is, the life left to its castle,
/// the side of the screen its mouse presses on, and the limp cannon shown while it is not charging.
/// </summary>
[Serializable]
public class GiocatoreBombarda
{
	public Giocatore giocatore;
	public int vita;
	public bool destra;
	public SpriteRenderer cannoneMoscio;
}

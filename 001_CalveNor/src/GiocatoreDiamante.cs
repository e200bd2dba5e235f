using System;
using UnityEngine;

/// <summary>
/// A player of the diamond heist, as their hand and the controller know them: which player it is,
/// and the speaker of their own controls, which plays their hand's sounds.
/// </summary>
[Serializable]
public class GiocatoreDiamante
{
	public Giocatore giocatore;
	public AudioSource suono;

	public GiocatoreDiamante telecomando => this;
}

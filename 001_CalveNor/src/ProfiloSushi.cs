using System;
using UnityEngine;

/// <summary>
/// The sushi game's look the player picked: the set of pieces (2 the sashimi) and their outline
/// colour.
/// </summary>
[Serializable]
public class ProfiloSushi
{
	public int sushiAttivo;
	public Color coloreOutlinePezzi;
}

using System;

/// <summary>
/// A stage of the game: its level, which the records of the level are kept under.
/// </summary>
[Serializable]
public class Tappa
{
	public int livello;
}

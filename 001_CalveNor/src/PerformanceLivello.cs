using UnityEngine;

/// <summary>
/// How the user does in a level: the wins, counted in PlayerPrefs under the level's name.
/// </summary>
public class PerformanceLivello
{
	private readonly string chiave;

	public PerformanceLivello(string livello)
	{
		chiave = "Vittorie" + livello;
	}

	public void Win()
	{
		PlayerPrefs.SetInt(chiave, PlayerPrefs.GetInt(chiave, 0) + 1);
	}
}

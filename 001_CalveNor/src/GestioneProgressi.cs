using UnityEngine;

/// <summary>
/// The user's progress: the missions completed, kept in PlayerPrefs by their number.
/// </summary>
public class GestioneProgressi
{
	public static readonly GestioneProgressi istanza = new GestioneProgressi();

	public void MissioneCompletata(int missione)
	{
		PlayerPrefs.SetInt("MissioneCompletata" + missione, 1);
	}
}

using UnityEngine;

/// <summary>
/// A game's button in the menu's scroll view; when a game closes, Attiva makes it available again.
/// </summary>
public class BottoneSelezioneGiocoAnimazioneNuovaScena : MonoBehaviour
{
	public void Attiva()
	{
		gameObject.SetActive(true);
	}
}

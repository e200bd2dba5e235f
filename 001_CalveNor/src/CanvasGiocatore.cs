using UnityEngine;

/// <summary>
/// A player's own part of the interface, with the controls in it.
/// </summary>
public class CanvasGiocatore : MonoBehaviour
{
	/// <summary>The player's controls are shown again.</summary>
	public void RiattivaCanvasGiocatore()
	{
		gameObject.SetActive(true);
	}
}

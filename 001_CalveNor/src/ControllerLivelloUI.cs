using UnityEngine;

/// <summary>
/// The screens of a level's end.
/// </summary>
public class ControllerLivelloUI : MonoBehaviour
{
	public GameObject pannelloLivelloCompletato;

	public bool impostazioneTetto;

	/// <summary>Level complete: its screen shows.</summary>
	public void LVLC()
	{
		pannelloLivelloCompletato.SetActive(true);
	}
}

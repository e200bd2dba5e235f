using System;
using System.Collections;
using UnityEngine;

/// <summary>
/// A short animation of the screen, such as the banner of a new turn: its object shows while it
/// plays, for durata seconds, then hides and calls back.
/// </summary>
public class Timeline : MonoBehaviour
{
	[Tooltip("Secondi che dura la timeline")]
	public float durata = 1;

	/// <summary>
	/// Plays from the second given (0 from the start); a negative one stops it and hides it at once,
	/// without the callback.
	/// </summary>
	public void PlayTimeline(int inizio = 0, Action callback = null)
	{
		if (gameObject.activeInHierarchy)
			StopAllCoroutines();
		gameObject.SetActive(inizio >= 0);
		if (inizio >= 0)
			StartCoroutine(Riproduci(durata - inizio, callback));
	}

	IEnumerator Riproduci(float tempo, Action callback)
	{
		yield return new WaitForSeconds(tempo);
		gameObject.SetActive(false);
		callback?.Invoke();
	}
}

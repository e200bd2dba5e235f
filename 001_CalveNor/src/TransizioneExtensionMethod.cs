/*
 * Fades a GameObject or Transform in or out by tweening its CanvasGroup alpha with LeanTween over
 * Settings.DURATA_FADE. Fade-in activates the object first, and fade-out sets its active state
 * when the tween completes. Transform overloads forward to the GameObject versions.
 */
using UnityEngine;

public static class TransizioneExtensionMethod
{
	#region MOSTRA
	public static void Appari(this GameObject proprietario, System.Action callbackAppari = null) 
	{ 
		if (!proprietario.activeSelf)
		{
			proprietario.SetActive(true);
		}
		LeanTween.alphaCanvas(proprietario.GetComponent<CanvasGroup>(), 1, Settings.DURATA_FADE);
		// The callback runs at once, not when the fade ends.
		if (callbackAppari != null)
		{
			callbackAppari();
		}
	}

	public static void Appari(this Transform proprietario, System.Action callbackAppari = null)
	{
		proprietario.gameObject.Appari(callbackAppari);
	}
	#endregion
	#region SCOMPARI
	public static void Scompari(this GameObject proprietario, bool disattiva = true, System.Action callbackScompari = null)
	{
		CanvasGroup cg = proprietario.GetComponent<CanvasGroup>();
		// An alpha within 0.01 of zero counts as hidden: no tween starts and the callback is never
		// called.
		if (cg.EstPlusOrMinus(0) || cg.alpha == 0)
		{
			return;
		}
		LeanTween.alphaCanvas(cg, 0, Settings.DURATA_FADE).setOnComplete(() =>
		{
			// With disattiva false the object stays active at alpha 0.
			proprietario.SetActive(!disattiva);
			if (callbackScompari != null)
			{
				callbackScompari();
			}
		});
	}

	public static void Scompari(this GameObject proprietario, System.Action callbackScompari)
	{
		Scompari(proprietario, true, callbackScompari);
	}

	public static void Scompari(this Transform proprietario, bool disattiva = true, System.Action callbackScompari = null)
	{
		proprietario.gameObject.Scompari(disattiva, callbackScompari);
	}
	public static void Scompari(this Transform proprietario, System.Action callbackScompari = null)
	{
		Scompari(proprietario, true, callbackScompari);
	}
	#endregion

	/// <summary>
	/// Whether the group's alpha is the value given, give or take a hundredth.
	/// </summary>
	public static bool EstPlusOrMinus(this CanvasGroup canvasGroup, float valore)
	{
		return Mathf.Abs(canvasGroup.alpha - valore) < 0.01f;
	}
}

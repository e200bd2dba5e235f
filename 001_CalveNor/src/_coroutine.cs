using System;
using System.Collections;
using UnityEngine;

/// <summary>
/// Small coroutines the pieces start on themselves: a call after a wait, and a value from 0 to 1
/// handed on each frame over a time, as a fade in.
/// </summary>
public static class _coroutine
{
	/// <summary>Calls the action after the seconds given, of real time when asked.</summary>
	public static IEnumerator Chiama(Action azione, float secondi, bool tempoReale = false)
	{
		if (tempoReale)
			yield return new WaitForSecondsRealtime(secondi);
		else
			yield return new WaitForSeconds(secondi);
		azione();
	}

	public static IEnumerator Piglia(Action<float> azione, float durata)
	{
		for (float tempo = 0; tempo < durata; tempo += Time.deltaTime)
		{
			azione(tempo / durata);
			yield return null;
		}
		azione(1);
	}

	/// <summary>As Piglia, after a wait of inizio seconds.</summary>
	public static IEnumerator Timer(Action<float> azione, float durata, float inizio = 0)
	{
		if (inizio > 0)
			yield return new WaitForSeconds(inizio);
		yield return Piglia(azione, durata);
	}
}

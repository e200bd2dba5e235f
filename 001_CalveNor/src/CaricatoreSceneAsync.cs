/*
 * Loads a scene in the background as a coroutine and holds activation back until the load reaches
 * Unity's 0.9 progress point. It then reports the scene as loaded through ScenaCaricata and the
 * callbacks. Activation happens at once when requested, or later through AttivaScena, which needs
 * the held AsyncOperation to still be stored.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using UnityEngine.SceneManagement;
using UnityEngine;

public class CaricatoreSceneAsync
{
	public IEnumerator CoroutineCaricaScenaAsync(string nomeScena, bool attivaScenaAlCompletamento = false, bool additiva = false, Action callbackOnCaricata = null, Action<float> callbackOnUpdate = null)
	{
		if (!Application.SupportedFeatures.SupportsScenesFeature())
		{
			Debug.Log("Il caricamento delle scene asinconro non è supportato!");
			yield break;
		}
		// The load is Additive only when activation is requested and either additiva is set or the
		// scene is already the active one. Every other case loads Single, including additiva
		// without activation.
		this.operazioneAsincrona = SceneManager.LoadSceneAsync(nomeScena, ((additiva && attivaScenaAlCompletamento) || (attivaScenaAlCompletamento && !additiva && SceneManager.GetActiveScene().name == nomeScena)) ? LoadSceneMode.Additive : LoadSceneMode.Single);
		this.operazioneAsincrona.allowSceneActivation = false;
		while (this.operazioneAsincrona.progress < 0.9f)
		{
			if (callbackOnUpdate != null)
			{
				// Progress is rescaled so that the 0.9 stop reads as 1: a raw 0.45 is reported as
				// 0.5.
				callbackOnUpdate(this.operazioneAsincrona.progress / 0.9f);
			}
			yield return null;
		}
		if (callbackOnUpdate != null)
		{
			callbackOnUpdate(1f);
		}
		this.scenaCaricata = true;
		if (callbackOnCaricata != null)
		{
			callbackOnCaricata();
		}
		if (attivaScenaAlCompletamento)
		{
			this.operazioneAsincrona.allowSceneActivation = true;
			this.operazioneAsincrona.completed += delegate(AsyncOperation _)
			{
				this.progresso = this.operazioneAsincrona.progress;
				Action<float> action = callbackOnUpdate;
				if (action != null)
				{
					action(this.progresso);
				}
				// This runs after activation completes. It makes the loaded scene the active one
				// and drops the operation, so AttivaScena does nothing afterwards.
				SceneManager.SetActiveScene(SceneManager.GetSceneByName(nomeScena));
				this.operazioneAsincrona = null;
			};
		}
		yield break;
	}

	public bool ScenaCaricata
	{
		get
		{
			return this.scenaCaricata;
		}
	}

	public void AttivaScena(Action callbackSuccesso = null, Action callbackFallimento = null)
	{
		if (!this.ScenaCaricata || this.operazioneAsincrona == null)
		{
			return;
		}
		this.operazioneAsincrona.completed += delegate(AsyncOperation _)
		{
			Action action = callbackSuccesso;
			if (action != null)
			{
				action();
			}
			this.operazioneAsincrona = null;
		};
		this.operazioneAsincrona.allowSceneActivation = true;
	}

	private AsyncOperation operazioneAsincrona;

	public float progresso;

	private bool scenaCaricata;
}

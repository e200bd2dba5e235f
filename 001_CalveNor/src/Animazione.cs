using System;
using UnityEngine;

/// <summary>
/// A short pop of its object (its scale grows and comes back) each time the object appears or is
/// moved somewhere else. funzioneFinale, when set, is called once, when the pop ends; a pop cut short
/// by the object being turned off ends there, and a function given while no pop plays is called at
/// the next frame, so whatever waits for the animation always goes on.
/// </summary>
public class Animazione : MonoBehaviour
{
	[Tooltip("Secondi che dura l'animazione")]
	public float durata = 0.25f;
	[Tooltip("Quanto cresce la scala a metà animazione (0.2 = 20%)")]
	public float ampiezza = 0.2f;

	public Action funzioneFinale;

	private Vector3 scalaIniziale;
	private Vector3 ultimaPosizione;
	private bool inRiproduzione;
	private float tempo;

	private void Awake()
	{
		scalaIniziale = transform.localScale;
	}

	private void OnEnable()
	{
		Riproduci();
	}

	private void Update()
	{
		if (transform.position != ultimaPosizione)
			Riproduci();
		if (!inRiproduzione)
		{
			if (funzioneFinale != null)
				Finisci();
			return;
		}
		tempo += Time.deltaTime;
		if (tempo >= durata)
			Finisci();
		else
			transform.localScale = scalaIniziale * (1 + ampiezza * Mathf.Sin((float)Math.PI * tempo / durata));
	}

	private void OnDisable()
	{
		if (inRiproduzione || funzioneFinale != null)
			Finisci();
	}

	private void Riproduci()
	{
		inRiproduzione = true;
		tempo = 0;
		ultimaPosizione = transform.position;
	}

	/// <summary>
	/// The function is taken off before it is called, as it may set the next one.
	/// </summary>
	private void Finisci()
	{
		inRiproduzione = false;
		transform.localScale = scalaIniziale;
		Action funzione = funzioneFinale;
		funzioneFinale = null;
		funzione?.Invoke();
	}
}

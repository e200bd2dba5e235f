using UnityEngine;
using UnityEngine.Events;
using System;

[Serializable]
public class EventoAnimazione
{
	/// <summary>
	/// Progress is a fraction of the tween, so 0.7 fires the event at seventy percent of its
	/// duration.
	/// </summary>
	[Tooltip("Percentuale in cui verrà eseguito l'evento" +
	" (E.g: 0=Inizio Tween | 0.7=70% del tween | 1=Fine del tween)")]
	[RangeStackable(0.05f, 10)]
	public float percentualeProgresso;

	public UnityEvent evento;

	/// <summary>
	/// Fires the event once the progress given reaches its own.
	/// </summary>
	public void EsegueEvento(float progresso)
	{
		if (progresso >= percentualeProgresso)
			evento?.Invoke();
	}
}

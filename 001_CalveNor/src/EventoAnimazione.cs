using UnityEngine;
using UnityEngine.Events;
using System;
using System.Linq;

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
	/// How Muovi fires the event: once at valoreLancio, or on entering the window from moment0 to
	/// moment0 plus valoreLancio.
	/// </summary>
	public enum CondizioneLancioEvento { Fisso, InRange }

	/// <summary>
	/// Rotazione: the event is in play while the curve's current keyframe (counted from 1) lies
	/// between these two; isPlaying marks it entered, questFrame marks it fired.
	/// </summary>
	public int attivoDall;
	public int finoA;
	public bool isPlaying;
	public bool questFrame;

	public CondizioneLancioEvento condizioneLancio;
	public float valoreLancio;
	public float moment0;
	public InvokeAttachment eventoRisultante;
	public InvokeAttachment.IsInInvoke inLancio;

	/// <summary>
	/// SquashStretch: while attivo, the event plays suoni[indiceAudioClip] on audioSource (play)
	/// and creates go_spawn at the object (spawn), kept in world space or as its child.
	/// </summary>
	public bool attivo;
	public bool play;
	public AudioSource audioSource;
	public int indiceAudioClip;
	public AudioClip[] suoni;
	public bool spawn;
	public GameObject go_spawn;
	public bool spawnInWorldSpace;

	/// <summary>
	/// Pendolo: the event fires when progress enters the window from percentualeMin to
	/// percentualeMax.
	/// </summary>
	public float percentualeMin;
	public float percentualeMax;
	public bool animazioneConclusa;

	public EventoAnimazione()
	{
	}

	/// <summary>
	/// A new event added at the end of the array given.
	/// </summary>
	public EventoAnimazione(ref EventoAnimazione[] eventi)
	{
		eventi = eventi.Append(this).ToArray();
	}

	/// <summary>
	/// The progress at which SquashStretch fires the event: the same as percentualeProgresso.
	/// </summary>
	public float percentualeProgressoEvento => percentualeProgresso;

	/// <summary>
	/// Takes the event out of play, so that it can enter again.
	/// </summary>
	public void Resetta()
	{
		isPlaying = false;
	}

	/// <summary>
	/// Fires the event once the progress given reaches its own.
	/// </summary>
	public void EsegueEvento(float progresso)
	{
		if (progresso >= percentualeProgresso)
			evento?.Invoke();
	}
}

/*
 * Swings its transform back and forth between the local rotation it had at Start and that rotation
 * offset by angolo degrees about the chosen axis, with curva turning a one-second cycle into a
 * blend weight. Update derives the cycle phase from the fractional part of game or real time minus
 * currentKeyframe, so the pose follows the clock rather than accumulated frame time. While
 * playing, it also holds rest windows at the cycle edges, publishes percentualeProgresso and fires
 * each EventoAnimazione whose range the progress has just entered. PlayOneShot runs that playing
 * branch for pausaTraAnimazioni + 0.5 seconds, and OnValidate reseeds the pause timer when the
 * progress field is edited.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

public partial class Pendolo : MonoBehaviour
{
	public bool isPlaying;

	[SerializeField]
	[Space]
	private Asse asseRotazione;

	public float angolo;

	/// <summary>
	/// In the phase math only its sign matters, choosing forward or reversed playback; its
	/// magnitude scales the pause-timer step and the values OnValidate writes.
	/// </summary>
	public float velocita;

	/// <summary>
	/// When true the phase comes from Time.realtimeSinceStartup, so the swing ignores
	/// Time.timeScale; otherwise it comes from Time.time.
	/// </summary>
	public bool timeIndipendent;

	/// <summary>
	/// Maps a phase in 0..1 to the Quaternion.Lerp weight: 0 is the start pose, 1 the full angolo
	/// offset.
	/// </summary>
	public AnimationCurve curva;

	public float pausaTraAnimazioni;

	/// <summary>
	/// Width, before division by (pausaTraAnimazioni + 1), of the windows at the start and end of
	/// each cycle where the pose is held at rest.
	/// </summary>
	public float offsetAnimazione;

	/// <summary>
	/// Written on each playing frame and compared with its previous value to detect event ranges
	/// being entered.
	/// </summary>
	public float percentualeProgresso;

	[SerializeField]
	[Space]
	private bool inspector_bottone_PlayOneShot;

	[Space]
	public EventoAnimazione[] eventiAnimazione;

	[SerializeField]
	private bool inspector_bottone_54;

	/// <summary>
	/// Local Euler angles captured in Start; every pose is blended from here, so the swing does not
	/// drift.
	/// </summary>
	private Vector3 angoliIniziali;

	private Transform trans;

	private float tempo;

	private float valoreParametro;

	/// <summary>
	/// Cycle origin subtracted from the clock phase; lowered by one when it passes tempo so the
	/// phase wraps instead of going negative.
	/// </summary>
	private float currentKeyframe;

	private float oldPercentualeProgresso;

	private float tempoNormalizzato;

	private float deltaTime;

	/// <summary>
	/// Pause accumulator seeded by OnValidate and stepped in Update; its range selects the skip
	/// branch and the rest window.
	/// </summary>
	private float timerPausaTraAnimazioni;

	private bool animazioneOneShotConclusa;

	private Coroutine coroutinePlayOneShot;

	/// <summary>
	/// Appends a default entry by copying the array into a list and back, because an array cannot
	/// grow in place.
	/// </summary>
	private void AggiungiEvento()
	{
		EventoAnimazione[] array = this.eventiAnimazione;
		List<EventoAnimazione> list = new List<EventoAnimazione>(array);
		EventoAnimazione item = default(EventoAnimazione);
		list.Add(item);
		this.eventiAnimazione = list.ToArray();
	}

	private void Start()
	{
		this.trans = base.transform;
		this.angoliIniziali = this.trans.localEulerAngles;
	}

	private void Update()
	{
		// Snapshot taken before any change this frame, used by the event crossing tests and the
		// end-of-cycle check.
		this.oldPercentualeProgresso = this.percentualeProgresso;
		// The second test also lets a very large negative timer run the playing branch while
		// isPlaying is false.
		if (this.isPlaying || this.timerPausaTraAnimazioni < -999999f)
		{
			this.timerPausaTraAnimazioni -= this.velocita * this.deltaTime;
			// Once the timer's magnitude reaches pausaTraAnimazioni + offsetAnimazione, the pose
			// jumps instead of following the clock: with pausa 1 and a magnitude of 6, the slice
			// is 0.5 and num2 is 3, so currentKeyframe advances by 1 and the timer moves by 4 ×
			// velocita.
			if (Mathf.Abs(this.timerPausaTraAnimazioni) >= this.pausaTraAnimazioni + this.offsetAnimazione)
			{
				float num = 1f / (this.pausaTraAnimazioni + 1f);
				int num2 = (int)(Mathf.Abs(this.timerPausaTraAnimazioni) / (this.pausaTraAnimazioni + 1f));
				this.timerPausaTraAnimazioni += ((float)num2 - 1f) * (this.pausaTraAnimazioni + 1f) * this.velocita;
				this.currentKeyframe += (float)(num2 - 1) * num;
				this.tempo = this.currentKeyframe;
				this.valoreParametro = this.curva.Evaluate(this.tempo);
				this.trans.localRotation = Quaternion.Lerp(Quaternion.Euler(this.angoliIniziali), Quaternion.Euler(this.angoliIniziali + this.asseRotazione.Vector * this.angolo), this.valoreParametro);
			}
			else
			{
				// Only the fractional second is used, so every cycle lasts one second of the
				// selected clock.
				this.tempo = (this.timeIndipendent ? (Time.realtimeSinceStartup % 1f) : (Time.time % 1f));
				// For a keyframe up to one unit above tempo, this keeps tempo - currentKeyframe
				// non-negative after the clock wraps from just under 1 back to 0.
				if (this.currentKeyframe > this.tempo)
				{
					this.currentKeyframe -= 1f;
				}
				if (this.timerPausaTraAnimazioni < -1f && this.currentKeyframe > this.tempo)
				{
					this.currentKeyframe -= Mathf.Ceil(-this.tempo + (-this.currentKeyframe - 1f));
				}
				else if (this.timerPausaTraAnimazioni > 0f && this.currentKeyframe < this.tempo)
				{
					this.currentKeyframe = Mathf.Ceil(this.tempo - this.currentKeyframe);
				}
				if (this.velocita < 0f)
				{
					// The sign is flipped here and flipped back after the events, so the stored
					// deltaTime is unchanged at frame end; the curve is read backwards as 1 minus
					// the phase.
					this.deltaTime = -this.deltaTime;
					this.valoreParametro = this.curva.Evaluate(1f - (this.tempo - this.currentKeyframe));
				}
				else
				{
					this.valoreParametro = this.curva.Evaluate(this.tempo - this.currentKeyframe);
				}
				// With pausa 1, a phase of 0.5 reports progress 0.25, so progress spans only
				// 1/(pausa+1) of the 0..1 range.
				this.tempoNormalizzato = (this.tempo - this.currentKeyframe) / (this.pausaTraAnimazioni + 1f);
				this.percentualeProgresso = this.tempoNormalizzato;
				// Forces the rest pose while the timer is in [-1, 0], or when tempo lies in the
				// first or last offset/(pausa+1) of the cycle; with offset 0.2 and pausa 1, that
				// means below 0.1 or above 0.9.
				if ((this.timerPausaTraAnimazioni >= -1f && this.timerPausaTraAnimazioni <= 0f) || this.tempo > 1f - this.offsetAnimazione / (this.pausaTraAnimazioni + 1f))
				{
					this.valoreParametro = 0f;
				}
				else if (this.tempo < this.offsetAnimazione / (this.pausaTraAnimazioni + 1f))
				{
					this.valoreParametro = 0f;
				}
				this.trans.localRotation = Quaternion.Lerp(Quaternion.Euler(this.angoliIniziali), Quaternion.Euler(this.angoliIniziali + this.asseRotazione.Vector * this.angolo), this.valoreParametro);
				if (this.eventiAnimazione != null)
				{
					foreach (EventoAnimazione eventoAnimazione in this.eventiAnimazione)
					{
						// An event fires on the frame progress enters (min, max] going forward, or
						// [min, max) going backward; staying inside the range does not fire it
						// again.
						if (this.velocita > 0f && (this.oldPercentualeProgresso <= eventoAnimazione.percentualeMin || this.oldPercentualeProgresso > eventoAnimazione.percentualeMax) && this.percentualeProgresso > eventoAnimazione.percentualeMin && this.percentualeProgresso <= eventoAnimazione.percentualeMax)
						{
							eventoAnimazione.evento.Invoke();
						}
						else if (this.velocita < 0f && (this.oldPercentualeProgresso < eventoAnimazione.percentualeMin || this.oldPercentualeProgresso >= eventoAnimazione.percentualeMax) && this.percentualeProgresso >= eventoAnimazione.percentualeMin && this.percentualeProgresso < eventoAnimazione.percentualeMax)
						{
							eventoAnimazione.evento.Invoke();
						}
					}
				}
				if (this.velocita < 0f)
				{
					this.deltaTime = -this.deltaTime;
				}
			}
			// Ends a one-shot near the cycle end once progress stops rising; the flag blocks
			// another stop until tempo drops below 0.005 at the start of the next cycle.
			if (this.tempo > 0.995f && this.percentualeProgresso <= this.oldPercentualeProgresso && !this.animazioneOneShotConclusa)
			{
				this.isPlaying = false;
				this.animazioneOneShotConclusa = true;
				return;
			}
			if (this.tempo < 0.005f)
			{
				this.animazioneOneShotConclusa = false;
				return;
			}
		}
		else
		{
			// When not playing, the pose still tracks the clock, but without rest windows,
			// progress updates, events or the one-shot stop.
			if (this.timeIndipendent)
			{
				this.tempo = Time.realtimeSinceStartup % 1f;
			}
			else
			{
				this.tempo = Time.time % 1f;
			}
			if (this.currentKeyframe > this.tempo)
			{
				this.currentKeyframe -= 1f;
			}
			if (this.timerPausaTraAnimazioni < -1f && this.currentKeyframe > this.tempo)
			{
				this.currentKeyframe -= Mathf.Ceil(-this.tempo + (-this.currentKeyframe - 1f));
			}
			else if (this.timerPausaTraAnimazioni > 0f && this.currentKeyframe < this.tempo)
			{
				this.currentKeyframe = Mathf.Ceil(this.tempo - this.currentKeyframe);
			}
			if (this.velocita < 0f)
			{
				this.valoreParametro = this.curva.Evaluate(1f - (this.tempo - this.currentKeyframe));
			}
			else
			{
				this.valoreParametro = this.curva.Evaluate(this.tempo - this.currentKeyframe);
			}
			this.trans.localRotation = Quaternion.Lerp(Quaternion.Euler(this.angoliIniziali), Quaternion.Euler(this.angoliIniziali + this.asseRotazione.Vector * this.angolo), this.valoreParametro);
		}
	}

	public void SetIsPlaying(bool val)
	{
		this.isPlaying = val;
	}

	private void BottonePlayOneShot()
	{
		if (this.coroutinePlayOneShot != null) base.StopCoroutine(this.coroutinePlayOneShot);
		this.coroutinePlayOneShot = base.StartCoroutine(this.PlayOneShotCoroutine());
	}

	/// <summary>
	/// Stops any running one-shot before starting a new one, so two never overlap.
	/// </summary>
	public void PlayOneShot()
	{
		if (this.coroutinePlayOneShot != null) base.StopCoroutine(this.coroutinePlayOneShot);
		this.coroutinePlayOneShot = base.StartCoroutine(this.PlayOneShotCoroutine());
	}

	/// <summary>
	/// Clears every event's concluded flag, then plays for pausaTraAnimazioni + 0.5 seconds;
	/// WaitForSeconds follows Time.timeScale even when timeIndipendent is set.
	/// </summary>
	private IEnumerator PlayOneShotCoroutine()
	{
		if (this.eventiAnimazione != null)
		{
			for (int i = 0; i < this.eventiAnimazione.Length; i++)
			{
				this.eventiAnimazione[i].animazioneConclusa = false;
			}
		}
		this.isPlaying = true;
		yield return new WaitForSeconds(this.pausaTraAnimazioni + 0.5f);
		this.isPlaying = false;
		yield break;
	}

	/// <summary>
	/// Editor defaults: a 15° swing on the x axis, a linear curve and the real-time clock.
	/// </summary>
	private void Reset()
	{
		this.asseRotazione = Asse.x;
		this.angolo = 15f;
		this.velocita = 0.25f;
		this.timeIndipendent = true;
		this.curva = AnimationCurve.Linear(0f, 0f, 1f, 1f);
	}

	/// <summary>
	/// Runs on inspector edits: a near-zero pause clears the timer, the pause is made non-negative,
	/// and an edited percentualeProgresso reseeds the timer.
	/// </summary>
	private void OnValidate()
	{
		if (Math.Abs(this.pausaTraAnimazioni) < 0.0001f)
		{
			this.timerPausaTraAnimazioni = 0f;
		}
		this.pausaTraAnimazioni = Mathf.Abs(this.pausaTraAnimazioni);
		if (this.velocita != 0f && this.percentualeProgresso != this.oldPercentualeProgresso)
		{
			if (this.percentualeProgresso == 0f)
			{
				this.timerPausaTraAnimazioni = 0f;
				return;
			}
			if (this.percentualeProgresso == 1f)
			{
				this.timerPausaTraAnimazioni = this.pausaTraAnimazioni * this.velocita;
				return;
			}
			// Any other edited value gives pausa × velocita signed by the direction of the edit:
			// with pausa 2 and velocita 0.25, changing 0.3 to 0.6 gives 0.5, and 0.6 to 0.3 gives
			// -0.5.
			this.timerPausaTraAnimazioni = this.pausaTraAnimazioni * this.velocita * (this.percentualeProgresso - this.oldPercentualeProgresso) / Mathf.Abs(this.percentualeProgresso - this.oldPercentualeProgresso);
		}
	}
}

/*
 * Rotates the object's Transform on every Update. It either turns by a fixed angle per frame about
 * one axis, or by an angle read from an AnimationCurve sampled at an accumulated time. In curve
 * mode it also derives the current keyframe and switches eventiAnimazione entries on and off by
 * keyframe range. Progress crossing 1 either loops the curve or stops playback, and PlayOneShot
 * starts a single run. Outside play mode, updates and inspector edits call Reset to restore the
 * starting state.
 */
using UnityEngine;
using System.Collections;

public partial class Rotazione: MonoBehaviour {

	/// <summary>
	/// Lineare turns by velocita on each update; Curva turns by an angle taken from curva at the
	/// current time.
	/// </summary>
	public enum TipoRotazione{Lineare, Curva}

	[Tooltip("Indica se l'animazione è in riproduzione")]
	public bool isPlaying;
	[Tooltip("Quando viene cambiata questa opzione la velocità e la rotazione vengono moltiplicate per Time.deltaTime")]
	[Space(3)]
	public bool timeIndipendent;
	[Tooltip("Se Lineare l'oggetto ruota in maniera lineare e costante, mentre se curva la rotazione verrà guidata da una curva la quale ha il parametro 'Time' al posto dell'asse x, e la velocità attuale dell'oggetto al posto dell'asse y")]
	[Space(3)]
	public TipoRotazione tipoRotazione;

	[Tooltip("Se TipoRotazione è settato su Lineare, allora la velocità sarà costante durante tutta l'animazione, mentre se è settato su curva, allora la velocità sarà determinata dalla curva.\nnegativo la velocit si inverte\nN.B. Se la velocità è negativa, la rotazione partirà da 360 gradi anzichè da zero: 0° --> -360°")]
	[Space(3)]
	[EnableIf("IsRotazioneCurva", false)]
	public float velocita;

	[SerializeField]
	[Tooltip("Inserire l'asse di rotazione")]
	[OnValueChanged("SetAsseRotazione")]
	[EnableIf("IsRotazioneCurva", false)]
	private Asse asseRotazione;

	[EnableIf("IsRotazioneCurva", false)]
	[Tooltip("Questo parametro decide che effetto avrà l'animazione sull'oggetto:\nPosizione --> l'oggetto si sposterà nel tempo (0 --> 1)\nVelocità --> la velocità sarà conseguentemente regolata dalla curva,  col parametro x indicante la velocità massima (0) o minima (1)")]
	public AnimationCurve curva;

	[EnableIf("TimeIndipendent", false)]
	[Tooltip("Specifica l'attesa in secondi fra una riproduzione dell'animazione e l'altra.\nQuesto valore sarà ignorato qualora la Animator Curve sia di tipo non Loopable")]
	public float pausaTraAnimazioni;

	[EnableIf("HasPauseAttivo", false)]
	[Tooltip("Valore compreso tra 0 (minimo) e 1 (massimo), indicante il point-offset di inizio animazione")]
	[RangeStackable(0f, 1f)]
	public float offsetAnimazione;

	[EnableIf("IsRotazioneCurva", false)]
	[Tooltip("Alla rotazione verrà applicato un offset, ad esempio per tornare alla posizione passata di riferimento, per dare un senso all'animazione")]
	public Vector3 rotazione;

	[EnableIf("IsRotazioneCurva", false)]
	[Tooltip("Le rotazioni saranno determinate dalla posizione attuale dell'oggetto, anzichè dalla prima da cui ha iniziato l'animazione")]
	public Space coordinateLocali;

	[RangeStackable(0f, 1f)]
	[ReadOnly]
	public float percentualeProgresso;

	[ButtonInspector(funzione = "BottonePlayOneShot", nomeBottone = "PlayOneShot")]
	[EnableIf("TimeIndipendent", false)]
	[SerializeField]
	[Space(3)]
	private bool inspector_bottone_PlayOneShot;

	[Space(3)]
	[EnableIf("IsRotazioneCurva", false)]
	[HeaderStackable("Eventi Animazione")]
	[SerializeField]
	private bool inspector_header_67;

	[EnableIf("IsRotazioneCurva", false)]
	[HeaderStackable("Eventi Animazione")]
	[SerializeField]
	private bool inspector_header_6s;

	[Reordable]
	public EventoAnimazione[] eventiAnimazione;

	[ButtonInspector(nomeBottone = "Aggiungi Evento", funzione = "AggiungiEvento")]
	[SerializeField]
	[EnableIf("IsRotazioneCurva", false)]
	private bool inspector_bottone_54;

	private Transform trans;

	/// <summary>
	/// currentKeyframe is one-based after each curve update; oldKeyframe holds the keyframe of the
	/// last event transition and is set back to 0 on loop and Reset.
	/// </summary>
	private float currentKeyframe, oldKeyframe;
	private Vector3 asse;

	/// <summary>
	/// Curve time, advanced by deltaTime on each playing update and restarted at offsetAnimazione
	/// by Reset and on loop.
	/// </summary>
	private float tempo;
	private float deltaTime;
	private float valoreParametro;
	private float oldPercentualeProgresso;
	private bool animazioneOneShotConclusa = true;

	private float timerPausaTraAnimazioni;

	private bool IsRotazioneCurva() {return tipoRotazione == TipoRotazione.Curva;}

	private void AggiungiEvento() {	new EventoAnimazione(ref eventiAnimazione);}

	private void Start()
	{
		trans = GetComponent<Transform>();
		currentKeyframe = 0;
		SetAsseRotazione(asseRotazione);

		inspector_bottone_PlayOneShot = HasPauseAttivo() == false;
	}

	private void Update()
	{
		Aggiorna();
	}

	private void BottonePlayOneShot()
	{
		if(isPlaying == false && Application.isPlaying)
			StartCoroutine("PlayOneShotCoroutine");
		else
			Debug.LogWarning("Il gioco non è in modalità di gioco oppure l'animazione è già in corso. Referenza GameObject: " + gameObject + " in '" + name + "'", gameObject);
	}

	public void PlayOneShot()
	{
		if(isPlaying == false && Application.isPlaying)
			StartCoroutine("PlayOneShotCoroutine");
		else
			Debug.LogWarning("Il gioco non è in modalità di gioco oppure l'animazione è già in corso. Referenza GameObject: " + gameObject + " in '" + name + "'", gameObject);
	}

	private IEnumerator PlayOneShotCoroutine()
	{
		// Waits timerPausaTraAnimazioni seconds, which Reset sets to 0.
		yield return new WaitForSeconds(timerPausaTraAnimazioni);

		// Forces the 60-scaled time step and no pause; clearing animazioneOneShotConclusa stops
		// Aggiorna from re-deriving timeIndipendent until progress reaches 1.
		timeIndipendent = false;
		pausaTraAnimazioni = 0f;

		animazioneOneShotConclusa = false;

		isPlaying = true;

		while(animazioneOneShotConclusa == false)
		{
			yield return null;
		}
	}

	private void SetAsseRotazione(Asse asse)
	{
		switch(asse)
		{
			case Asse.X:
			this.asse = new Vector3(1, 0, 0);
			break;
			case Asse.Y:
			this.asse = new Vector3(0, 1, 0);
			break;
			case Asse.Z:
			this.asse = new Vector3(0, 0, 1);
			break;
		}
	}

	public void SetIsPlaying(bool val)
	{
		isPlaying = val;
	}

	public void Aggiorna()
	{
		if (isPlaying)
		{
			// After a one-shot ends, timeIndipendent is re-derived from HasPauseAttivo on each
			// playing update.
			if(timeIndipendent == false && animazioneOneShotConclusa)
				timeIndipendent = HasPauseAttivo() == false;

			inspector_bottone_PlayOneShot = HasPauseAttivo() == false;
			// With timeIndipendent false the step is Time.deltaTime*60, so at 60 fps tempo grows
			// by about 1 per frame; with it true tempo grows by real seconds.
			deltaTime = (timeIndipendent ? Time.deltaTime : Time.deltaTime * 60);
			tempo += deltaTime;

			// oldPercentualeProgresso still holds the previous update's value here, so
			// LanciaEventi runs only on the update where progress first moves off 0.
			if(oldPercentualeProgresso == 0f && percentualeProgresso != 0f)
			{
				LanciaEventi(true, false);
				LanciaEventi(false, false);
			}

			oldPercentualeProgresso = percentualeProgresso;

			if(tipoRotazione == TipoRotazione.Lineare)
			{
				// rotazione is only the starting orientation that Reset applies: 360 on every axis
				// for negative speed, 0 otherwise.
				if(velocita < 0f)
				{
					rotazione.x = 360f;
					rotazione.y = 360f;
					rotazione.z = 360f;
				}
				else
				{
					rotazione.x = 0f;
					rotazione.y = 0f;
					rotazione.z = 0f;
				}

				// Turns by velocita degrees about asse on each call; deltaTime is not applied in
				// this branch.
				trans.Rotate(asse * velocita, (coordinateLocali == Space.Self ? Space.Self : Space.World));
			}
			else if(tipoRotazione == TipoRotazione.Curva)
			{
				if(curva != null)
				{
					// Either wrap mode set to Loop forces the 60-scaled step; looping at the end
					// still needs both to be Loop.
					if(curva.preWrapMode == WrapMode.Loop || curva.postWrapMode == WrapMode.Loop)
						timeIndipendent = false;

					valoreParametro = curva.Evaluate(tempo);
					// With zero speed the curve value is a fraction of a turn, with negatives
					// wrapped by adding 1: -0.25 gives 0.75 * 360 = 270 degrees this frame.
					if(velocita == 0f)
						trans.Rotate(asse * (valoreParametro < 0f ? valoreParametro + 1 : valoreParametro) * 360, (coordinateLocali == Space.Self ? Space.Self : Space.World));
					else
					{
						// Otherwise a non-negative value scales velocita, e.g. velocita 2 and
						// value 0.5 give 360 degrees, while a negative value v gives (1 - v)
						// turns, e.g. -0.5 gives 540 degrees.
						trans.Rotate(asse * (valoreParametro >= 0f ? velocita * valoreParametro : 1 - valoreParametro) * 360, (coordinateLocali == Space.Self ? Space.Self : Space.World));
					}

					if(curva.keys.Length > 0)
					{
						//calcolo della keyframe attuale
						currentKeyframe = 0;
						// Takes the highest key index whose time is not after tempo, then adds 1
						// to make it one-based: keys at 0, 0.5 and 1 with tempo 0.6 give keyframe
						// 2.
						for(int i = 0; i < curva.keys.Length; i++)
						{
							if (tempo >= curva.keys[i].time)
							{
								currentKeyframe = i;
							}
						}

						currentKeyframe += 1f;

						//calcolo degli eventi associati
						for(int i = 0; i < eventiAnimazione.Length; i++)
						{
							// The event is reset whenever the current keyframe falls outside its
							// range from attivoDall (included) up to finoA (excluded).
							if(!(currentKeyframe >= eventiAnimazione[i].attivoDall && currentKeyframe < eventiAnimazione[i].finoA))
							{
								//rimozione dell'evento attuale
								eventiAnimazione[i].Resetta();
								eventiAnimazione[i].questFrame = false;
							}
							else if(currentKeyframe == eventiAnimazione[i].attivoDall && !(tempo < curva.keys[1].time / 2f) && !eventiAnimazione[i].isPlaying)
							{
								//evento entra nel processo
								eventiAnimazione[i].isPlaying = true;
								// An event starts when the keyframe equals attivoDall and tempo is
								// at least half of the second key's time; oldKeyframe records
								// where it started.
								oldKeyframe = currentKeyframe;
							}
							else if(oldKeyframe != currentKeyframe)
							{
								//evento in uscita dal processo
								eventiAnimazione[i].questFrame = false;
								oldKeyframe = currentKeyframe;
							}
						}
					}

					// For curves, progress is raw tempo and is not clamped, so the end test below
					// passes on the frame tempo reaches 1.
					percentualeProgresso = tempo;
				}
			}

			//calcolo conclusione
			if(oldPercentualeProgresso < 1f && percentualeProgresso >= 1f)
			{
				// Reached on the single update where progress goes from below 1 to 1 or more.
				animazioneOneShotConclusa = true;

				LanciaEventi(true, false);
				LanciaEventi(false, false);

				if(curva != null && timeIndipendent == false)
				{
					// Looping needs both wrap modes to be Loop; time restarts at offsetAnimazione
					// and every event may start again.
					if(tempo >= 1f && curva.preWrapMode == WrapMode.Loop && curva.postWrapMode == WrapMode.Loop)
					{
						//fine animazione --> loop
						oldKeyframe = 0f;
						tempo = offsetAnimazione;
						for(int i = 0; i < eventiAnimazione.Length; i++)
						{
							eventiAnimazione[i].isPlaying = false;
						}
					}
					else
					{
						isPlaying = false;
					}
				}
			}
		}

		// In the editor outside play mode, every call returns the object to its starting state.
		if(Application.isPlaying == false)
			Reset();
	}

	private void Reset()
	{
		oldKeyframe = 0;
		timerPausaTraAnimazioni = 0f;
		percentualeProgresso = 0;
		tempo = offsetAnimazione;
		trans = GetComponent<Transform>();
		// Applies rotazione as a world-space Euler rotation, replacing any rotation made while
		// previewing.
		trans.rotation = Quaternion.Euler(rotazione.x, rotazione.y, rotazione.z);

		if(eventiAnimazione != null)
			for(int i = 0; i < eventiAnimazione.Length; i++)
			{
				eventiAnimazione[i].Resetta();
			}
	}

	private void OnValidate()
	{
		// Each inspector edit resets the object and, when HasPauseAttivo returns false, turns
		// timeIndipendent on.
		Reset();
		inspector_bottone_PlayOneShot = HasPauseAttivo() == false;
		timeIndipendent = timeIndipendent || HasPauseAttivo() == false;
	}
}

/*
 * Animates this object's local scale as a squash and stretch, driven by an AnimationCurve sampled
 * at a progress value that runs from 0 to 1 minus offsetAnimazione. Update calls Aggiorna, which
 * waits out a pause timer and advances progress. It then turns the curve value into opposite scale
 * changes on two axes, multiplies by a global modifier, and fires sound and spawn events when
 * progress crosses their thresholds. At the end of a pass it restarts if isPlaying is set.
 * Otherwise it parks at 1 and stops updating until PlayOneShot, StartSquash or the inspector flag
 * clears the finished state. Start must run first, because it caches the initial scale and
 * position and the stretch limits that scale the curve.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using UnityEngine;

public class SquashStretch : MonoBehaviour
{
    [SerializeField]
    [Tooltip("La quantità di stretch/squash.")]
    [Range(0, 3f)]
    [Header("SQUASH/STRETCH")]
    public float stretch;

    [SerializeField]
    [Tooltip("Modificatore globale (applicato oltre all'eventuale impatto dalla collisione).")]
    [Range(0.1f, 10)]
    public float modificatore;

    [Tooltip("L'asse attorno al quale si manifesta lo stretch/squash.")]
    public Asse asse;

    public bool mantieniPivotAllaBase;

    [Header("VELOCITA' BASED")]
    [Tooltip("Se attivo applica lo stretch/squash sulla base della velocità di movimento della gameobject")]
    public bool isVelocityBased;

    [Tooltip("La velocità a cui stretch/squash segue la velocità della gameobject come genitore")]
    public float velocitaLerpVelocityBased;

    [Tooltip("Imposta la direzione in cui la velocità influenza l'asse")]
    public float direzioneAsse;

    [Space]
    [Header("ONE SHOT, REPEAT")]
    [Tooltip("Da disattivare se invochi lo squash/stretch da altri script, ad esempio con sparatutto")]
    public bool isPlaying;

    [Tooltip("La velocità (espressa in numero di frame) per raggiungere il valore stretch desiderato.\nQuesto numero viene sottratto al numero di frame totali presenti per arrivare al valore desiderato")]
    public float velocita;

    [Tooltip("Se selezionato si utilizza il frame rate indipendent, altrimenti si agisce sulla derivata (più efficiente)")]
    public bool timeIndipendent;

    [Tooltip("La curva che esprime come varia la scalsa corrente")]
    public AnimationCurve curva;

    [Tooltip("Il tempo di pausa tra un'animazione e l'altra (da attivare in modalità repeat, mettere 0 per disattivare")]
    public float pausaTraAnimazioni;

    [Tooltip("Setta an valore a zero la curva quando raggiunge la fine")]
    [Range(0, 1)]
    public float offsetAnimazione;

    [ReadOnly]
    [RangeStackable(-3, 3)]
    public float percentualeProgresso;

    [Space]
    [SerializeField]
    [ButtonInspector("PlayOneShot")]
    private bool inspector_bottone_PlayOneShot;

    [Header("ONE SHOT LIST")]
    [Reordable]
    [Space]
    public EventoAnimazione[] eventiAnimazione;

    [ButtonInspector("AggiungiEvento")]
    [SerializeField]
    private bool inspector_bottone_54;
    private Transform trans;
    private Vector3 scalaIniziale;
    private Vector3 posizioneLocaleIniziale;

    /// <summary>
    /// Limits taken from stretch in Start: positive curve values are scaled by scalaMassima,
    /// negative ones by the magnitude of scalaMinima, and StartSquash can flip the sign of
    /// scalaMassima only.
    /// </summary>
    private float scalaMassima;
    private float scalaMinima;
    private float volume;
    private Vector3 scalaSquash;
    private Vector3 scalaStretch;
    private float deltaTime;
    /// <summary>
    /// Seconds accumulated since the last restart. Progress only advances once this reaches
    /// pausaTraAnimazioni, and it is zeroed by PlayOneShot and on each repeat.
    /// </summary>
    private float timerPausaTraAnimazioni;
    /// <summary>
    /// Progress at the end of the previous frame, used to detect event thresholds crossed during
    /// this frame.
    /// </summary>
    private float oldPercentualeProgresso;
    /// <summary>
    /// Set when a non-repeating pass ends; while it is true and isPlaying is false, Update does
    /// nothing and the last scale stays in place.
    /// </summary>
    private bool animazioneOneShotConclusa;

    private float valoreParametro;

    private Vector3 velocitaFrameAttuale;
    private Vector3 velocitaFramePrecedente;
    private Vector3 posizioneOldFrame;

    private float deltaSpeed;
    private float wantedStretch;

    void Start()
    {
        trans = this.transform;

        scalaIniziale = trans.localScale;
        posizioneOldFrame = trans.position;

        posizioneLocaleIniziale = trans.localPosition;

        // Only the stretch value at startup sets these symmetric limits.
        scalaMassima = stretch;
        scalaMinima = -stretch;
    }
    void AggiungiEvento()
    {
        // A null list becomes a one-slot array; otherwise Concat plus ToArray builds a new array
        // with a fresh EventoAnimazione appended, since arrays cannot grow in place.
        eventiAnimazione = eventiAnimazione == null ? new EventoAnimazione[1] : eventiAnimazione.Concat(new[] { new EventoAnimazione() }).ToArray();
    }

    void Update()
    {
        if ((animazioneOneShotConclusa && !isPlaying)) return;

        Aggiorna();

    }

    void Aggiorna()
    {
        // Progress step for this frame. With timeIndipendent, velocita acts as the length of a
        // pass in seconds: 0.5 gives Time.deltaTime/0.5, so going from 0 to 1 takes half a second;
        // otherwise a pass with no offset takes one second.
        deltaTime = timeIndipendent ? Time.deltaTime / velocita : Time.deltaTime;

        timerPausaTraAnimazioni += Time.deltaTime;

        if (timerPausaTraAnimazioni >= pausaTraAnimazioni)
        {
            // Progress stops at 1 - offsetAnimazione, so an offset of 0.2 ends each pass at 0.8
            // and the curve beyond that point is never sampled.
            percentualeProgresso = Mathf.MoveTowards(percentualeProgresso, 1 - offsetAnimazione, deltaTime);

            //Calcola variazioni di stretch e squash

            float valoreAnimazione = curva.Evaluate(percentualeProgresso);
            stretch = Mathf.Lerp(1, wantedStretch, Mathf.Abs(valoreAnimazione));

            scalaSquash = scalaIniziale;
            scalaStretch = scalaIniziale;

            if (!isVelocityBased)
            {
                switch (asse)
                {
                    case Asse.x:
                        // Example with stretch 0.5 at Start: a curve value of 0.4 gives 0.2, so x
                        // becomes 1.2 and y 0.8; -0.4 gives -0.2, so x becomes 0.8 and y 1.2. The
                        // two affected axes are built around 1 while the third keeps its initial
                        // value, and modificatore then scales all three.
                        valoreParametro = valoreAnimazione * (valoreAnimazione < 0 ? Mathf.Abs(scalaMinima) : scalaMassima);
                        scalaStretch = new Vector3(1 + valoreParametro, 1 - valoreParametro, scalaIniziale.z);
                        break;
                    case Asse.y:
                        valoreParametro = valoreAnimazione * (valoreAnimazione < 0 ? Mathf.Abs(scalaMinima) : scalaMassima);
                        scalaStretch = new Vector3(scalaIniziale.x, 1 + valoreParametro, 1 - valoreParametro);
                        break;
                    case Asse.z:
                        valoreParametro = valoreAnimazione * (valoreAnimazione < 0 ? Mathf.Abs(scalaMinima) : scalaMassima);
                        scalaStretch = new Vector3(1 - valoreParametro, scalaIniziale.y, 1 + valoreParametro);
                        break;
                    case Asse.nessuno:
                        scalaStretch = new Vector3(1, 1, 1);
                        break;
                }
                trans.localScale = scalaStretch * modificatore;
            }
            else
            {
                // In velocity-based mode the scale stays at the initial scale times modificatore.
                trans.localScale = scalaStretch * modificatore;
            }

            if (mantieniPivotAllaBase)
            {
                // Puts the local position back to its starting value on every frame the curve
                // runs.
                trans.localPosition = posizioneLocaleIniziale;
            }

            //GESTIONE EVENTI
            foreach (EventoAnimazione evento in eventiAnimazione)
            {
                if (!evento.attivo) continue;
                // An event fires on the frame progress moves from below its threshold to at or
                // above it; with a threshold of 0.5, a step from 0.45 to 0.52 fires it. On the
                // first frame after a restart the previous value is still the end of the last
                // pass, so a threshold already reached in that first step is not crossed.
                if (oldPercentualeProgresso < evento.percentualeProgressoEvento && percentualeProgresso >= evento.percentualeProgressoEvento)
                {
                    if (evento.play && evento.audioSource != null && evento.indiceAudioClip >= 0)
                    {
                        evento.audioSource.PlayOneShot(evento.suoni[evento.indiceAudioClip]);
                    }

                    if (evento.spawn && evento.go_spawn != null)
                    {
                        if (evento.spawnInWorldSpace)
                        {
                            // Created as a child so it starts at this object's pose, then detached
                            // so it no longer follows it.
                            Instantiate(evento.go_spawn, trans).transform.parent = null;
                        }
                        else
                        {
                            Instantiate(evento.go_spawn, trans);
                        }
                    }
                }
            }

            //FINE GESTIONE EVENTI

            oldPercentualeProgresso = percentualeProgresso;


            // Repeat mode restarts from 0 and reopens the pause; one-shot mode parks progress at 1
            // and sets the finished flag that makes Update skip later frames.
            if (percentualeProgresso >= 1 - offsetAnimazione)
            {
                if (isPlaying)
                {
                    percentualeProgresso = 0;
                    timerPausaTraAnimazioni = 0;
                }
                else
                {
                    percentualeProgresso = 1;
                    animazioneOneShotConclusa = true;
                }
            }
        }
    }

    void BottonePlayOneShot()
    {
        PlayOneShot();
    }

    /// <summary>
    /// Restarts from progress 0 with no pause: one pass, or repeated passes while isPlaying is set.
    /// </summary>
    public void PlayOneShot()
    {
        percentualeProgresso = 0.0f;
        timerPausaTraAnimazioni = 0;

        animazioneOneShotConclusa = false;
    }


    /// <summary>Plays the one-shot from the next frame.</summary>
    IEnumerator PlayOneShotCoroutine()
    {
        yield return null;
        PlayOneShot();
    }

    public void SetIsPlaying(bool val)
    {
        isPlaying = val;
    }

    /// <summary>Which way a squash started from code goes.</summary>
    public enum Curva { Up, Down }

    /// <summary>
    /// One pass of the curve along the main axis of direzione: Up stretches that axis, Down
    /// squashes it.
    /// </summary>
    public void StartSquash(Vector3 direzione, Curva verso)
    {
        // The largest absolute component picks the axis, with ties going first to x and then to y:
        // (1, 1, 0) gives x and (0, 2, 2) gives y.
        asse = Mathf.Abs(direzione.x) >= Mathf.Max(Mathf.Abs(direzione.y), Mathf.Abs(direzione.z)) ? Asse.x : Mathf.Abs(direzione.y) >= Mathf.Abs(direzione.z) ? Asse.y : Asse.z;
        // Only scalaMassima changes sign, so Down turns positive curve values into a squash of
        // that axis; negative curve values still use the magnitude of scalaMinima.
        scalaMassima = verso == Curva.Up ? Mathf.Abs(scalaMassima) : -Mathf.Abs(scalaMassima);
        PlayOneShot();
        // Cleared after the restart so the pass ends by parking instead of repeating.
        isPlaying = false;
    }
    private void Reset()
    {
    }

    private void OnValidate()
    {
        if (posizioneOldFrame == Vector3.zero) posizioneOldFrame = transform.position;
        // The flag behind the AggiungiEvento button also switches to repeat mode and clears the
        // finished flag, so Update animates again.
        if (inspector_bottone_54)
        {
            animazioneOneShotConclusa = false;
            isPlaying = true;
        }
    }
}

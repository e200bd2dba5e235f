using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using UnityEngine;
using UnityEngine.Serialization;

/// <summary>
/// Animates localScale from the scale captured in Start toward scalaFinaleCalcolata along curva, as
/// a one-shot run started through PlayOneShot. Once the run ends, Update does nothing until Reset
/// clears animazioneOneShotConclusa.
/// </summary>
public class Scala : MonoBehaviour
{
    public enum TipoScala { Assoluta, Relativa }

    [Tooltip("Indica se l'oggetto sta momentaneamente \"giocando\" l'animazione.")]
    public bool isPlaying;
    
    [Tooltip("E' lo scalamento finale da raggiungere.")]
    [Space]
    public Vector3 scalaFinale;
    [Tooltip("Indica sel'animazione si svolge verso una scala assoluta (fissa) oppure relativa (incremento o decremento)")]
    public TipoScala tipoScala;
    [Tooltip("Indica di quanto scalare in una singola frame.")]
    public float velocita;
    [Tooltip("Se abilitato l'oggetto scala in funzione del fixedDeltaTime, altrimenti del deltaTime.")]
    public bool timeIndipendent;
    [Tooltip("Se disabilitato il calcolo dello scalamento avviene ad ogni frame con l'Update, altrimenti solo all'Awake (comodo se ci sono altri scalamenti con timeScaleIndipendent e più oggetti per migliorare le performance).")]
    public bool dontRunEveryFrame;
    [Tooltip("Indica ogni quanti SECONDI viene eseguito l'aggiornamento della curva.")]
    [EnableIf("dontRunEveryFrame")]
    public float frequenzaAggiornamento;
    [Tooltip("E' la curva che indica l'animazione stessa, la sua durata determinerà quanto durerà l'animazione.")]
    public AnimationCurve curva;
    [Tooltip("Indica quanto tempo deve passare prima di iniziare ciascuna iterazione dell'animazione, se l'oggetto ha più cicli (Jump, SineWave, etc), la pausa è applicata tra un ciclo e l'altro.")]
    public float pausaTraAnimazioni;
    [Tooltip("Contiene l'offset da applicare alla velocità del parametro dato attraverso la Bussola.")]
    [Range(0.1f, 10f)]
    public float offsetAnimazione;
    [ReadOnly]
    [RangeStackable("Serie")]
    public float percentualeProgresso;
    [SerializeField]
    [Space]
    [ButtonInspector]
    [EnableInPlayMode]
    private bool inspector_bottone_PlayOneShot;

    [Reordable(typeSpecificCustomType = typeof(GameObjectDropdown))]
    [Header("Eventi")]
    [Space]
    public EventoAnimazione[] eventiAnimazione;
    [SerializeField]
    [ButtonInspector]
    private bool inspector_bottone_54;

    private Transform trans;
    private Vector3 scalaIniziale;

    /**
     * Tempo trascorso dall'ultima chiamata a Reset().
     */
    private float tempoPausa;
    /**
     * Il keyFrame da utilizzare come valore per valutare la velocità corrente.
     */
    private float currentKeyframe;
    /**
     * I tempo passato dal valore di percentualeProgresso durante l'aggiornamento precedente.
     */
    private float oldKeyframe;
    /**
     * Indica se l'animazione regolare o una specifica istanza OneShot di essa sono terminate.
     */
    private bool animazioneOneShotConclusa;
    /**
     * Indica il valore precedente con cui è stato chiamato EventoOnUpdateProgress.
     */
    private float oldPercentualeProgresso;
    /**
     * Indica il tempo passato dall'ultima frame.
     */
    private float deltaTime;
    /**
     * Indica il tempo mancante per terminare la pausa tra un ciclo e l'altro dell'animazione.
     */
    private float timerPausaTraAnimazioni;

    /**
     * Indica il valore del parametro dato attraverso la Bussola.
     */
    private float valoreParametro;
    /**
     * Contiene la scala finale precedentemente calcolata nel metodo CalcolaScalaFinale.
     * Usare questa proprietà per ottenere il valore.
     */
    private Vector3 scalaFinaleCalcolata;
    /**
     * Indica il timer con cui viene valutato se passato il tempo di frequenzaAggiornamento.
     */
    private float timerAggiornamento;

    void Start()
    {
        // Appends one more event on every Start, so the array grows by one element at each scene
        // start.
        AggiungiEvento();
        trans = transform;
        // The start of the lerp is captured only here, so later changes to localScale do not move
        // the start of the animation.
        scalaIniziale = trans.localScale;
    }

    private void AggiungiEvento()
    {
        eventiAnimazione = eventiAnimazione.Append(new EventoAnimazione()).ToArray();
    }

    void Update()
    {
        if (animazioneOneShotConclusa)
            return;

        deltaTime = Time.deltaTime;
        if (isPlaying)
        {
            if (timerPausaTraAnimazioni <= 0f)
            {
                // With timeIndipendent the fixed step is added every rendered frame, so the speed
                // depends on the frame rate rather than on real time.
                tempoPausa += timeIndipendent ? Time.fixedDeltaTime : deltaTime;
                //keyframe con offset per permettere l'aumento della velocità.
                currentKeyframe = tempoPausa * offsetAnimazione;
                if (dontRunEveryFrame)
                {
                    if (timerAggiornamento <= 0f)
                    {
                        // The timer is reloaded before the scale is applied, so the first check
                        // after Reset (timer 0) always applies immediately.
                        timerAggiornamento = frequenzaAggiornamento;
                        Vector3 valCurvaTmp = Vector3.Lerp(scalaIniziale, scalaFinaleCalcolata,
                            curva.Evaluate(currentKeyframe));

                        // Any component that comes out NaN, for example from a curve with invalid
                        // keys, keeps its current value instead of corrupting the Transform.
                        trans.localScale = new Vector3(
                            float.IsNaN(valCurvaTmp.x) ? trans.localScale.x : valCurvaTmp.x,
                            float.IsNaN(valCurvaTmp.y) ? trans.localScale.y : valCurvaTmp.y,
                            float.IsNaN(valCurvaTmp.z) ? trans.localScale.z : valCurvaTmp.z);
                    }
                    else
                    {
                        timerAggiornamento -= deltaTime;
                    }
                }
                else
                {
                    Vector3 valCurvaTmp = Vector3.Lerp(scalaIniziale, scalaFinaleCalcolata,
                        curva.Evaluate(currentKeyframe));
                    trans.localScale = new Vector3(
                        float.IsNaN(valCurvaTmp.x) ? trans.localScale.x : valCurvaTmp.x,
                        float.IsNaN(valCurvaTmp.y) ? trans.localScale.y : valCurvaTmp.y,
                        float.IsNaN(valCurvaTmp.z) ? trans.localScale.z : valCurvaTmp.z);
                }

                // Progress is measured against the time of the last key with offsetAnimazione applied.
                // Example: last key at 2 and currentKeyframe 1 gives 0.5. A last key at time 0 gives
                // Infinity or NaN, which OnValidate reports.
                percentualeProgresso = currentKeyframe / curva.keys[curva.keys.Length - 1].time;

                // Enters when the sampled keyframe went backwards, meaning a cycle wrapped, or
                // when the run has reached its end.
                if (oldKeyframe > currentKeyframe || percentualeProgresso >= 1f)
                {
                    //NOTA: la gestione dei due if sotto è fatta per evitare che il programma crashi se l'utente inserisce un valore non ammissibile (esempio genera una divisione per 0, o manda in overflow l'int percentualeProgressoInt)
                    if (!float.IsNaN(percentualeProgresso) && (!float.IsInfinity(percentualeProgresso) || isPlaying))
                    {
                        // Progress is rounded, so events only see integer steps such as 0 or 1. An
                        // event fires only when the rounded value differs from the previous one.
                        int percentualeProgressoInt = Mathf.RoundToInt(percentualeProgresso);

                        if (oldPercentualeProgresso != percentualeProgressoInt)
                        {
                            foreach (EventoAnimazione e in eventiAnimazione)
                            {
                                e.EsegueEvento(percentualeProgressoInt);
                            }

                            oldPercentualeProgresso = percentualeProgressoInt;
                        }
                    }

                    if (percentualeProgresso >= 1f)
                    {
                        percentualeProgresso = 1f;

                        // The final scale is forced exactly, so the last frame does not depend on
                        // how closely the curve reached 1.
                        trans.localScale = scalaFinaleCalcolata;
                        isPlaying = false;
                        animazioneOneShotConclusa = true;
                    }
                    else
                    {
                        timerPausaTraAnimazioni = pausaTraAnimazioni;
                        // Brings tempoPausa back inside one curve cycle, so the next cycle starts
                        // over after the pause between animations.
                        while (tempoPausa >= curva.KeyframeCycle())
                        {
                            tempoPausa -= curva.KeyframeCycle();
                        }
                    }
                }

                // Stored for the wrap check on the next frame.
                oldKeyframe = currentKeyframe;
            }
            else
            {
                // While the pause runs, tempoPausa stays frozen, so the curve holds its last
                // value.
                timerPausaTraAnimazioni -= timeIndipendent ? Time.fixedDeltaTime : deltaTime;
            }
        }
    }

    private void BottonePlayOneShot()
    {
        PlayOneShot();
    }

    /**
     * Usato per eseguire una animazione inizialmente valida anche in maniera asincrona.
     * Prima di eseguire l'animazione viene eseguito il Reset (quindi l'oggetto si porta alla posizione iniziale).
     * NOTA: se in caso si voglia eseguire ripetutamente l'Animazione basta effettuare PlayOneShot e poi utilizzare SetIsPlaying (o il campo isPlaying per cambiare il valore di quest'ultimo.
     * Questo evita di eseguire il reset e di non far ripartire l'animazione dall'inizio del ciclo (cosa non consigliabile quando sono impostati degli eventi come quello di play finale o di aggiornamento).
     */
    public void PlayOneShot()
    {
        // Reset runs first so that scalaFinaleCalcolata is computed from the current scale before
        // playing begins.
        Reset();

        StartCoroutine(PlayOneShotCoroutine());
    }

    private IEnumerator PlayOneShotCoroutine()
    {
        isPlaying = true;
        // isPlaying is set immediately, before the yield, so the yield only ends the coroutine.
        yield return null;
    }

    public void SetIsPlaying(bool val)
    {
        isPlaying = val;
    }

    /// <summary>
    /// This method is also Unity's editor Reset message. Outside play mode scalaIniziale is not yet
    /// captured, so the relative branch of CalcolaScalaFinale uses its default value.
    /// </summary>
    void Reset()
    {
        tempoPausa = 0f;
        timerPausaTraAnimazioni = 0f;
        percentualeProgresso = 0f;
        timerAggiornamento = 0f;

        oldKeyframe = 0f;
        currentKeyframe = 0f;
        animazioneOneShotConclusa = false;
        oldPercentualeProgresso = 0f;
        
        CalcolaScalaFinale();
    }

    private void OnValidate()
    {
        if (curva != null)
        {
            if (curva.keys.Length < 2)
            {
                // A single key gives an empty cycle, and a last key at time 0 makes the progress
                // division meaningless.
                Debug.LogError("La curva utilizzata in questo gameobject è invalida (deve contenerre almeno 2 keyframe diversi), per risolvere avvia il gioco e configurala.", gameObject);
            }
            else if (curva.keys[curva.keys.Length -1].time == 0f)
            {
                Debug.LogError("La curva utilizzata in questo gameobject è invalida (l'ultimo keyFrame non può avere tempo 0), per risolvere avvia il gioco e configurala.", gameObject);
            }
        }
    }

    public void CalcolaScalaFinale()
    {
        // In relative mode the target is scalaFinale added to the scale captured in Start. Example: a scale
        // of (1,1,1) with scalaFinale (0.5,0,0) gives (1.5,1,1).
        scalaFinaleCalcolata = (tipoScala == TipoScala.Assoluta ? scalaFinale : (scalaFinale + scalaIniziale));
    }
}

public static class ScalaExtensionMethod
{
    public static void ScalaOneShot(this GameObject oggetto)
    {
        Scala cmp = oggetto.GetComponent<Scala>();

        // The bool conversion of Unity objects also treats a destroyed component as missing.
        if (!cmp)
        {
            Debug.LogError($"Impossibile eseguire l'animazione di scale sull'oggetto {oggetto.name} perchè il componente Scala non esiste.", oggetto);
            return;
        }

        cmp.PlayOneShot();
    }
}

/*
 * Drives a hand that reaches toward the diamond on a press and then comes back. CoroutinePrendi
 * casts one ray toward the diamond to choose the target point and sound, lerps the hand there,
 * reports a catch to controllerDiamante, and then calls Ritorna. CoroutineRitorno lerps the hand
 * back to its starting point, or to posizioneRiportoDiamante once a diamond has been caught. The
 * flags isPrendendo and isRitornando block overlapping starts, and FermaAzione stops both
 * coroutines and clears their flags.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

public class ManoDiamante : MonoBehaviour
{

    public GiocatoreDiamante giocatore;
    [Header("Prendi")]
    public float velocitaPrendi = 100f;
    public AnimationCurve curvaAnimazionePrendi;
    [Header("Ritorno")]
    public float velocitaRitorna = 100f;
    public AnimationCurve curvaAnimazioneRitorna;
    public float velocitaRitornaPiano = 100f;
    public AnimationCurve curvaAnimazioneRitornaPiano;
    [Header("Morso")]
    public ControllerDiamante controllerDiamante;
    public Transform mano;
    public Transform posizioneDiamante;
    public Transform posizioneImpatto;
    public Transform posizioneRiportoDiamante;
    [Header("Componenti")]
    public AudioClip[] suonoTeca;
    public AudioClip suonoVuoto;
    public AudioClip suonoPreso;

    private Coroutine coroutinePrendi;
    private Coroutine coroutineRitorno;
    public bool isPrendendo = false;
    public bool isRitornando = false;
    /// <summary>A hand at rest: neither reaching nor coming back.</summary>
    public bool isFerma => !isPrendendo && !isRitornando;

    /// <summary>
    /// When true, every later return goes to posizioneRiportoDiamante instead of the starting
    /// point.
    /// </summary>
    private bool diamantePreso = false;

    /// <summary>
    /// Captured once in Start, so every ray and every return without a diamond starts from this
    /// point, not from wherever the hand currently is.
    /// </summary>
    private Vector3 posizioneManoIniziale;

    private void Start()
    {
        posizioneManoIniziale = mano.position;
    }

    public void OnPress(Tocco tocco)
    {
        Prendi();
    }

    public void Prendi()
    {
        if (!isPrendendo && !isRitornando)
        {
            coroutinePrendi = StartCoroutine(CoroutinePrendi());
        }
    }

    IEnumerator CoroutinePrendi()
    {
        isPrendendo = true;
        // The direction is measured from the starting point, so the ray aims at the diamond even
        // if the hand has not fully returned.
        Vector3 direzione = posizioneDiamante.position - posizioneManoIniziale;
        direzione = direzione.normalized;
        Debug.Log("Direzione: " + direzione);
        Ray ray = new Ray(posizioneManoIniziale, direzione);
        if (Physics.Raycast(ray, out RaycastHit hit, 10f, controllerDiamante.layerMask))
        {
            Debug.Log("Diamante preso");
            posizioneImpatto.position = hit.point;
            giocatore.telecomando.suono.PlayOneShot(suonoTeca[Random.Range(0, suonoTeca.Length)]);
        }
        else
        {
            Debug.Log("Diamante non preso");
            giocatore.telecomando.suono.PlayOneShot(suonoVuoto);
            // On a miss the hand still travels the full ray length of 10 units, so the reach looks
            // the same whether or not it hits.
            posizioneImpatto.position = posizioneManoIniziale + direzione * 10f;
        }
        // velocitaPrendi acts as a duration in seconds, so time / velocitaPrendi runs from 0
        // toward 1. Each frame lerps from the current position, so a curve value of 0.5 closes
        // half of the remaining gap that frame.
        for (float time = 0; time < velocitaPrendi; time += Time.deltaTime)
        {
            mano.position = Vector3.Lerp(mano.position, posizioneImpatto.position, curvaAnimazionePrendi.Evaluate(time / velocitaPrendi));
            yield return null;
        }
        isPrendendo = false;
        // When the raycast misses, hit keeps its default value, so a null collider here means
        // nothing was hit.
        if (hit.collider != null)
        {
            controllerDiamante.DiamantePreso(this);
            controllerDiamante.Ricrea();
            giocatore.telecomando.suono.PlayOneShot(suonoPreso);
            diamantePreso = true;
        }
        Ritorna();
    }

    public void Ritorna(bool piano = false)
    {
        if (!isRitornando)
        {
            coroutineRitorno = StartCoroutine(CoroutineRitorno(piano));
        }
    }

    IEnumerator CoroutineRitorno(bool piano = false)
    {
        isRitornando = true;
        // With piano set, the return uses its own duration and curve.
        float velocitaEffettiva = piano ? velocitaRitornaPiano : velocitaRitorna;
        AnimationCurve curvaEffettiva = piano ? curvaAnimazioneRitornaPiano : curvaAnimazioneRitorna;
        for (float time = 0; time < velocitaEffettiva; time += Time.deltaTime)
        {
            mano.position = Vector3.Lerp(mano.position, diamantePreso ? posizioneRiportoDiamante.position : posizioneManoIniziale, curvaEffettiva.Evaluate(time / velocitaEffettiva));
            yield return null;
        }
        isRitornando = false;
    }

    public void FermaAzione()
    {
        if (coroutinePrendi != null)
        {
            StopCoroutine(coroutinePrendi);
            isPrendendo = false;
        }
        if (coroutineRitorno != null)
        {
            StopCoroutine(coroutineRitorno);
            isRitornando = false;
        }

    }
}

/*
 * Runs an on-screen 3-2-1-go countdown. Play first hides the overlay and the four step objects. A
 * coroutine then shows the overlay and steps through tre, due, uno and via, holding each one for
 * durataSecondo. It queues a tick sound at the start and a whistle at the end, then calls the
 * optional callback. isPlaying blocks a second run while one is under way.
 */
using System;
using System.Collections;
using TMPro;
using UnityEngine;
using GestoreAudio = AudioManager;

public class Cooldown : MonoBehaviour
{
    public float durataSecondo;
    public AudioClip suonoTic;
    public AudioClip suonoFischio;

    [Header("Riferimenti")]
    public GameObject overlay;
    public GameObject tre;
    public GameObject due;
    public GameObject uno;
    public GameObject via;

    [ReadOnly]
    public bool isPlaying;

    /// <summary>
    /// A running countdown makes this return at once. StartCoroutine runs the coroutine up to its
    /// first wait, so isPlaying is already true when Play returns, and a second call in the same
    /// frame is ignored too.
    /// </summary>
    public void Play(Action callback = null)
    {
        if (isPlaying)
            return;

        Inizializza();

        StartCoroutine(PlayCoroutine(callback));
    }

    /// <summary>
    /// Matches the coroutine's waits: four steps of durataSecondo plus the closing half second. For
    /// example, 1 s steps give 4.5 s in all.
    /// </summary>
    public float GetDurataComplessiva()
    {
        return durataSecondo * 4 + 0.5f;
    }

    IEnumerator PlayCoroutine(Action callback = null)
    {
        isPlaying = true;

        overlay.SetActive(true);

        UnityMainThreadDispatcher.Instance().Enqueue(GestoreAudio.Instance.RiproduciSuonoDiretto(suonoTic, .5f));

        tre.SetActive(true);
        yield return new WaitForSeconds(durataSecondo);

        due.SetActive(true);
        tre.SetActive(false);
        yield return new WaitForSeconds(durataSecondo);

        uno.SetActive(true);
        due.SetActive(false);
        yield return new WaitForSeconds(durataSecondo);

        via.SetActive(true);
        uno.SetActive(false);
        yield return new WaitForSeconds(durataSecondo);

        via.SetActive(false);

        UnityMainThreadDispatcher.Instance().Enqueue(GestoreAudio.Instance.RiproduciSuonoDiretto(suonoFischio, .8f));

        yield return new WaitForSeconds(0.5f);

        overlay.SetActive(false);
        isPlaying = false;

        // Runs only after the overlay is hidden and isPlaying is cleared, so the callback can
        // start a new countdown.
        callback?.Invoke();
    }

    void Inizializza()
    {
        overlay.SetActive(false);
        tre.SetActive(false);
        due.SetActive(false);
        uno.SetActive(false);
        via.SetActive(false);
    }
}

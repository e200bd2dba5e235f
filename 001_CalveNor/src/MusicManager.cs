using System;
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.Audio;
using SKUnityToolkit;

[RequireComponent(typeof(AudioSource))]
public class MusicManager : SingletonIstanziabile<MusicManager>
{
    #region Campi
    [Tooltip("Riferimento all'AudioSource che riprodurrà i suoni provenienti dalla cartella Resources/Musica/.")]
    public AudioSource audioSource;

    [Header("Variabili di stato interne.")]
    [SerializeField] [ReadOnly] private float volumeMassimo = 1f;
    [SerializeField] [ReadOnly] private bool isPaused;
    [SerializeField] [ReadOnly] private bool isPlaying;
    private ResourceRequest richiestaCaricamentoRisorsa;
    [ReadOnly] public bool isAzioneInCorso;
    private Coroutine coroutineMultimedia;
    private Coroutine coroutineVolume;

    [Header("Varibili utili in fase di debug.")]
    public Debug debug;
    // Bottoni berverage inspector per il testing con inspector per interazioni veloci
    [SerializeField] [EnableInPlayMode] [ButtonInspector("PlayInspector")] bool inspector_bottone_17;
    [SerializeField] [EnableInPlayMode] [ButtonInspector("StopInspector")] bool inwqespector_bottone_17;
    [SerializeField] [EnableInPlayMode] [ButtonInspector("PausaInspector")] bool i1nspector_bottone_17;
    [SerializeField] [EnableInPlayMode] [ButtonInspector("RiprendiInspector")] bool i1nspector_botstone_17;
    [SerializeField] [EnableInPlayMode] [ButtonInspector("ImpostaVolumeMassimoInspector")] bool ias1nspector_botstone_17;
    [SerializeField] [EnableInPlayMode] [ButtonInspector("CambiaTracciaInspector")] private bool i1nspecator_botstone_17;
    #endregion Campi

    public override void Awake()
    {
        // Only the first instance continues to base.Awake; a duplicate gets a null result and
        // returns early.
        var musicManager = Instances.ForOnce(this);
        if (musicManager == null)
            return;

        base.Awake();
    }

    #region BOTTONI INSPECTOR
    private void PlayInspector()
    {
        Play(debug.nomeTraccia);
    }
    private void StopInspector()
    {
        Stop();
    }
    private void PausaInspector()
    {
        TogglePausa();
    }
    private void RiprendiInspector()
    {
        TogglePausa();
    }
    private void ImpostaVolumeMassimoInspector()
    {
        // Applies the debug volume at once, with no transition.
        ImpostaVolumeMassimo(debug.volumeDaImpostare, 0, null);
    }
    private void CambiaTracciaInspector()
    {
        CambiaTraccia(debug.nomeTracciaSuccessiva, debug.durataTransizione, debug.durataTransizione, false);
    }
    #endregion BOTTONI INSPECTOR


    #region Controlli Transport
    #region Stop
    /// <summary>
    /// Interrompe la riproduzione di una traccia audio precedentemente avviata attraverso la funzione MusicManager.Play().
    /// </summary>
    /// <param name="durataFadeOut">Durata espressa in secondi del Fade Out effetuato durante l'interruzione della traccia.</param>
    /// <param name="chiamaGarbageCollector">Se impostata a true chiama il Garbage Collector dopo aver scaricato le risorse da memoria.</param>
    /// <param name="callbackCompletata">Callback chiamata a tempo di esecuzione al termine della coroutine in questione.</param>
    public void Stop(float durataFadeOut = 0f, bool chiamaGarbageCollector = false, System.Action callbackCompletata = null)
    {
        if (coroutineMultimedia != null)
            FermaCoroutineMultimedia();
        coroutineMultimedia = StartCoroutine(StopCoroutine(durataFadeOut, chiamaGarbageCollector, callbackCompletata));
    }

    private IEnumerator StopCoroutine(float durataFadeOut = 0f, bool chiamaGarbageCollector = false, System.Action callbackCompletata = null)
    {
        if (audioSource.clip != null)
        {

            if (isPlaying)
            {
                if (!isPaused)
                {
                    isAzioneInCorso = true;

                    if (durataFadeOut != 0f)
                    {
                        if (coroutineVolume == null)
                        {
                            coroutineVolume = StartCoroutine(ImpostaVolumeMassimoCoroutine(0, durataFadeOut,
                                () =>
                                {
                                    // The fade to zero keeps the stored maximum, so the next
                                    // Play does not start silent.
                                    coroutineVolume = null;
                                }, false));

                            // The clip is stopped and unloaded only after the fade has had its
                            // full duration. If a volume coroutine was already running, this wait
                            // is skipped and the stop happens at once.
                            yield return new WaitForUnscaledSeconds(durataFadeOut);
                        }
                    }
                    else
                        yield return new WaitForUnscaledSeconds(0.2f);

                    audioSource.Stop();
                    // The clip is unloaded after Stop, so the AudioSource never plays a clip whose
                    // asset has been released.
                    Resources.UnloadAsset(audioSource.clip);
                    SetIsPlaying(false);
                    SetIsPaused(false);
                    if (chiamaGarbageCollector == true)
                        System.GC.Collect();

                    coroutineMultimedia = null;
                    isAzioneInCorso = false;
                    yield break;
                }
                else
                {
                    Resources.UnloadAsset(audioSource.clip);
                    SetIsPlaying(false);
                    SetIsPaused(false);
                    if (chiamaGarbageCollector == true)
                        System.GC.Collect();

                    // A paused track is first resumed and then faded out by a separate coroutine,
                    // because the volume fade only has something to act on while the source is
                    // playing.
                    Riprendi(durataFadeOut);
                    // This coroutine is not stored in coroutineMultimedia, so
                    // FermaCoroutineMultimedia cannot interrupt it.
                    StartCoroutine(StopGenericCoroutine(durataFadeOut, chiamaGarbageCollector));
                }
            }
            else
            {
                if(chiamaGarbageCollector == true)
                    System.GC.Collect(); // Tentativo finale di pulire tutta la memoria se non si è ottenuto alcun risultato
            }
        }

        coroutineMultimedia = null;


        // The callback always waits the full fade duration, even when nothing was playing, so
        // callers get the same delay in every case.
        yield return new WaitForUnscaledSeconds(durataFadeOut);
        callbackCompletata?.Invoke();
    }

    private IEnumerator StopGenericCoroutine(float durataFadeOut = 0f, bool chiamaGarbageCollector = false)
    {
        isAzioneInCorso = true;

        if (durataFadeOut != 0f)
        {
            if (coroutineVolume == null)
            {
                coroutineVolume = StartCoroutine(ImpostaVolumeMassimoCoroutine(0, durataFadeOut,
                    () =>
                    {
                        coroutineVolume = null;
                    }, false));
            }

            // Waits until the fade really reaches zero before the extra wait. If the volume never
            // reaches exactly 0, this loop does not end.
            while (audioSource.volume != 0f)
                yield return 0f;

            yield return new WaitForUnscaledSeconds(durataFadeOut);
        }

        audioSource.Stop();
        Resources.UnloadAsset(audioSource.clip);
        SetIsPlaying(false);
        SetIsPaused(false);
        if (chiamaGarbageCollector == true)
            System.GC.Collect();

        coroutineMultimedia = null;
        isAzioneInCorso = false;
    }
    #endregion Stop

    #region Play
    /// <summary>
    /// Riproduce la traccia audio specificata in input precedentemente caricata dall'utente, restituisce una eccezione standard nel caso la risorsa non sia 
    /// presente nella cartella Resources/Musica/.
    /// </summary>
    /// <param name="nomeTraccia">Nome tipo di tracce impostabili:
    /// <ul>
    /// <li>nomeTraccia</li>
    /// </ul>
    /// </param>
    /// <param name="durataFadeIn">Durata espressa in secondi del Fade In effetuato durante la riproduzione della traccia.</param>
    /// <param name="callbackCompletata">Callback chiamata a tempo di esecuzione al termine della coroutine in questione.</param>
    /// <example>
    /// <code>
    /// void Start()
    /// {
    ///     void Start()
    ///     {
    ///         // Avvio la traccia audio
    ///         NomeIstanza.Play("nomeTraccia", // Traccia presente nella cartella Resources/Musica/.
    ///                           2f); // Tempo espresso in secondi necessario per passare da volume 0 a volume MassimoVolumeInterno.
    ///         // Dopo tre secondi chiamo la funzione di pausa
    ///         Invoke(nameof(TogglePausa), 3f);
    ///     }
    /// }
    /// </code>
    /// </example>
    public void Play(string nomeTraccia, float durataFadeIn = 0f, System.Action callbackCompletata = null)
    {
        // The busy flag is raised before any coroutine starts, so the inspector sees the action as
        // in progress from the moment of the call.
        isAzioneInCorso = true;
        if (coroutineMultimedia != null)
            FermaCoroutineMultimedia();
        coroutineMultimedia = StartCoroutine(PlayCoroutine(nomeTraccia, durataFadeIn, callbackCompletata));
    }

    private IEnumerator PlayCoroutine(string nomeTraccia, float durataFadeIn = 0f, System.Action callbackCompletata = null)
    {
        if (!isPlaying)
        {
            if (isPaused)
            {
                // A paused track is resumed and the requested clip is then loaded and played on
                // top by a separate coroutine.
                TogglePausa();
                StartCoroutine(PlayGenericCouroutine(nomeTraccia));
                yield return new WaitForUnscaledSeconds(durataFadeIn);
            }
            else
            {
                // Istanzio una nuova richiesta per recuperare la traccia audio dalla cartella Resources/Musica/
                richiestaCaricamentoRisorsa = Resources.LoadAsync<AudioClip>(Utils.boxAll(nomeTraccia, out string valoreBoxato));
                // Attendo il caricamento della traccia audio
                yield return richiestaCaricamentoRisorsa;

                // A missing resource yields a null clip, and then only the flags below are
                // cleared.
                audioSource.clip = (AudioClip)richiestaCaricamentoRisorsa.asset;
                if (audioSource.clip != null)
                {
                    audioSource.volume = durataFadeIn != 0f ? 0 : volumeMassimo;
                    audioSource.Play();
                    SetIsPlaying(true);
                    SetIsPaused(false);

                    if (durataFadeIn != 0f)
                    {
                        if (coroutineVolume == null)
                        {
                            coroutineVolume = StartCoroutine(ImpostaVolumeMassimoCoroutine(volumeMassimo * 100, durataFadeIn,
                                 () =>
                                 {
                                     coroutineVolume = null;
                                     // The busy flag is cleared only when the fade-in finishes,
                                     // not when the wait above ends.
                                     isAzioneInCorso = false;
                                 }));

                            // durataFadeIn is never zero inside this branch, so the wait always
                            // equals the fade length.
                            yield return new WaitForUnscaledSeconds(durataFadeIn != 0 ? durataFadeIn : audioSource.time);

                            callbackCompletata?.Invoke();
                            yield break; // Termino la Coroutine qua
                        }
                    }
                    else
                    {
                        // With no fade, the wait lasts as long as the current playback time, which
                        // is usually close to zero right after Play.
                        yield return new WaitForUnscaledSeconds(durataFadeIn != 0 ? durataFadeIn : audioSource.time);
                    }
                }

                coroutineMultimedia = null;
                isAzioneInCorso = false;
            }
        }

        yield return new WaitForUnscaledSeconds(durataFadeIn);
        callbackCompletata?.Invoke();
    }

    private IEnumerator PlayGenericCouroutine(string nomeTraccia, float durataFadeIn = 0f)
    {
        var richiestaCaricamentoRisorsa = Resources.LoadAsync<AudioClip>(Utils.boxAll(nomeTraccia, out string valoreBoxato));
        yield return richiestaCaricamentoRisorsa;

        audioSource.clip = (AudioClip)richiestaCaricamentoRisorsa.asset;
        if (audioSource.clip != null)
        {
            audioSource.volume = durataFadeIn != 0f ? 0 : volumeMassimo;
            audioSource.Play();
            SetIsPlaying(true);
            SetIsPaused(false);

            if (durataFadeIn != 0f)
            {
                if (coroutineVolume == null)
                {
                    coroutineVolume = StartCoroutine(ImpostaVolumeMassimoCoroutine(volumeMassimo * 100, durataFadeIn,
                        () =>
                        {
                            coroutineVolume = null;
                        }));
                }
            }
        }
        else
        {
            coroutineMultimedia = null;
            isAzioneInCorso = false;
            // Yields once so that the failed load still ends a frame later, like the success path
            // does.
            yield return 0f;
        }
    }

    #endregion Play

    #region Pausa/Riprendi

    #region Pausa/Riprendi Toggle
    /// <summary>
    /// Se la traccia audio è in play in pausa, altrimenti se la traccia è in pausa avvia la riproduzione
    /// </summary>
    /// <param name="durataFade">Durata espressa in secondi del Fade In / Fade Out effetuato in fase di pausa o riproduzione della traccia.</param>
    /// <param name="callbackCompletata">Callback chiamata a tempo di esecuzione al termine della coroutine in questione.</param>
    /// <example>
    /// <code>
    /// void Start()
    /// {
    ///     void Start()
    ///     {
    ///         // Avvio la traccia audio
    ///         NomeIstanza.TogglePausa( 2f); // Tempo espresso in secondi necessario per passare da volume 0 a volume MassimoVolumeInterno o viceversa.
    ///     }
    /// }
    /// </code>
    /// </example>
    public void TogglePausa(float durataFade = 0, System.Action callbackCompletata = null)
    {
        isAzioneInCorso = true;
        // With no clip loaded, nothing is toggled, but isAzioneInCorso stays true.
        if (audioSource.clip != null)
        {
            // isPlaying decides the direction, so a stopped track that is not paused is passed to
            // Riprendi, which ignores it because isPaused is false.
            if (isPlaying)
            {
                Pausa(durataFade, callbackCompletata);
            }
            else
            {
                Riprendi(durataFade, callbackCompletata);
            }
        }
    }
    #endregion Pausa/Riprendi Toggle

    #region Pausa
    /// <summary>
    /// Mette in pausa la traccia audio attualmente in riproduzione.
    /// </summary>
    /// <param name="durataFade">Durata espressa in secondi del Fade In / Fade Out effetuato in fase di pausa o riproduzione della traccia.</param>
    /// <param name="callbackCompletata">Callback chiamata a tempo di esecuzione al termine della coroutine in questione.</param>
    public void Pausa(float durataFade = 0, System.Action callbackCompletata = null)
    {
        // A second call while already paused does nothing and does not cancel the running
        // coroutine.
        if (!isPaused)
        {
            if (coroutineMultimedia != null)
                FermaCoroutineMultimedia();
            coroutineMultimedia = StartCoroutine(PausaCoroutine(durataFade, callbackCompletata));
        }
    }

    private IEnumerator PausaCoroutine(float durataFade = 0, System.Action callbackCompletata = null)
    {
        if (!isPaused)
        {
            // The pause happens only in the fade callback, so if another volume fade is already
            // running the pause is skipped and only the flags are cleared below.
            if (coroutineVolume == null)
            {
                coroutineVolume = StartCoroutine(ImpostaVolumeMassimoCoroutine(0, durataFade,
                    () =>
                    {
                        // The source is paused only after the volume has reached zero, which
                        // avoids an audible cut.
                        audioSource.Pause();
                        SetIsPaused(true);
                        SetIsPlaying(false);
                        coroutineVolume = null;
                        coroutineMultimedia = null;
                        isAzioneInCorso = false;
                    }, false));

                // Waits for the fade to finish before the extra delay and the callback.
                while (audioSource.volume != 0)
                    yield return 0f;
                yield return new WaitForUnscaledSeconds(durataFade != 0 ? durataFade : 0.1f);
                callbackCompletata?.Invoke();
                yield break; // Termino la Coroutine qua
            }
        }

        coroutineMultimedia = null;
        isAzioneInCorso = false;

        yield return new WaitForUnscaledSeconds(durataFade != 0 ? durataFade : 0.1f);
        callbackCompletata?.Invoke();
    }
    #endregion Pausa

    #region Riprendi
    /// <summary>
    /// Riprendi la riproduzione di una traccia audio precedentemente avviata attraverso la funzione MusicManager.Play().
    /// </summary>
    /// <param name="durataFade">Durata espressa in secondi del Fade In / Fade Out effetuato in fase di riserpimento della traccia.</param>
    /// <param name="callbackCompletata">Callback chiamata a tempo di esecuzione al termine della coroutine in questione.</param>
    public void Riprendi(float durataFade = 0, System.Action callbackCompletata = null)
    {
        if (isPaused)
        {
            if (coroutineMultimedia != null)
                FermaCoroutineMultimedia();
            coroutineMultimedia = StartCoroutine(RiprendiCoroutine(durataFade, callbackCompletata));
        }
    }

    private IEnumerator RiprendiCoroutine(float durataFade = 0, System.Action callbackCompletata = null)
    {
        if (isPaused)
        {
            if (coroutineVolume == null)
            {
                // Playback restarts before the fade-in so that the volume rise can be heard. Play
                // on a paused AudioSource continues from where it stopped.
                audioSource.Play();
                coroutineVolume = StartCoroutine(ImpostaVolumeMassimoCoroutine(volumeMassimo * 100, durataFade,
                    () =>
                    {
                        SetIsPaused(false);
                        SetIsPlaying(true);
                        coroutineVolume = null;

                        coroutineMultimedia = null;
                        isAzioneInCorso = false;
                    }));

                // The fade ends by writing volumeMassimo exactly.
                while (audioSource.volume != volumeMassimo)
                    yield return 0f;
                yield return new WaitForUnscaledSeconds(durataFade != 0 ? durataFade : 0.1f);
                callbackCompletata?.Invoke();
                yield break; // Termino la Coroutine qua
            }
        }

        coroutineMultimedia = null;
        isAzioneInCorso = false;

        yield return new WaitForUnscaledSeconds(durataFade != 0 ? durataFade : 0.1f);
        callbackCompletata?.Invoke();
    }
    #endregion Riprendi
    #endregion Pausa/Riprendi

    #region Cambia traccia
    /// <summary>
    /// Cambia la traccia audio attualmente riprodotta.
    /// </summary>.
    /// <param name="nomeTraccia">Nome della traccia che si vuole riprodurre in sostituzzione di quella attualmente in corso al momento della chiamata.
    /// <ul>
    /// <li>nomeTraccia</li>
    /// </ul>
    /// </param>
    /// <param name="durataFadeOut">Durata espressa in secondi del Fade Out effetuato durante la fermata della riproduzione della traccia.</param>
    /// <param name="durataFadeIn">Durata espressa in secondi del Fade In effetuato durante la riproduzione della traccia.</param>
    /// <param name="chiamaGarbageCollector">Se impostata a true chiama il Garbage Collector dopo aver scaricato le risorse da memoria.</param>
    /// <param name="callbackCompletata">Callback chiamata a tempo di esecuzione al termine della coroutine in questione.</param>
    public void CambiaTraccia(string nomeTraccia,
                              float durataFadeOut = 0, float durataFadeIn = 0,
                              bool chiamaGarbageCollector = false,
                              System.Action callbackCompletata = null)
    {
        if (coroutineMultimedia != null)
            FermaCoroutineMultimedia();
        coroutineMultimedia = StartCoroutine(CambiaTracciaCoroutine(nomeTraccia, durataFadeOut, durataFadeIn, chiamaGarbageCollector, callbackCompletata));
    }
    private IEnumerator CambiaTracciaCoroutine(string nomeTraccia,
                                                 float durataFadeOut = 0, float durataFadeIn = 0,
                                                 bool chiamaGarbageCollector = false,
                                                 System.Action callbackCompletata = null)
    {
        // The playing track fades out and stops, then, once its fade has ended, the new one fades
        // in.
        yield return StopCoroutine(durataFadeOut, chiamaGarbageCollector);
        yield return new WaitUntil(() => coroutineVolume == null);
        yield return PlayCoroutine(nomeTraccia, durataFadeIn);
        callbackCompletata?.Invoke();
    }
    #endregion Cambia traccia
    #endregion Controlli Transport

    #region Impostazioni
    #region Imposta volume massimo interno
    /// <summary>Imposta il livello di volume massimo che può raggiungere questo AudioManager.</summary>
    /// <param name="volume">Diversamente da quanto accade per l'impostazione del volume di un generico AudioSore questo metodo imposta il volume con range che va
    /// da 0 a 100, restituisce eccezzione standard di scala se il valore è maggiore di 100 o minore di 0.</param>
    ///  <param name="durataTransizione">Durata della transizione espressa in secondi.</param>
    /// <param name="callbackCompletata">Callback chiamata a tempo di esecuzione al termine della coroutine in questione.</param>
    public void ImpostaVolumeMassimo(float volume, 
                                     float durataTransizione = 0f, 
                                     System.Action callbackCompletata = null)
    {
        // A fade already in progress is stopped first, so only one volume coroutine writes to
        // audioSource.volume at a time.
        if (coroutineVolume != null)
            Utils.StopCoroutine(ref coroutineVolume, this);
	    coroutineVolume = StartCoroutine(ImpostaVolumeMassimoCoroutine(volume, durataTransizione, callbackCompletata));
    }
    /// <summary>
    /// Fades the source from its volume to the one given (0–100), which becomes the maximum unless
    /// salvaMassimo is false, as for a fade out that keeps it.
    /// </summary>
    private IEnumerator ImpostaVolumeMassimoCoroutine(float volume,
                                                      float durataTransizione = 0f,
                                                      System.Action callbackCompletata = null,
                                                      bool salvaMassimo = true)
    {
        // The incoming volume is on a 0–100 scale and is stored in volumeMassimo divided by 100,
        // so 80 becomes 0.8. Only the lower bound is clamped, so 150 is stored as 1.5.
        float valoreBoxato = Mathf.Clamp(volume, 0, Mathf.Infinity) / 100;

        if (durataTransizione != 0)
        {
            float elapsedTime = 0;
            float volumeOttenuto = 0;
            float volumeIniziale = audioSource.volume;

            while (elapsedTime < durataTransizione)
            {
                // The fade runs from the source's volume to the scaled target, e.g. 0.8 towards 0
                // over 2 seconds gives 0.4 at one second in. The fade advances by Time.deltaTime
                // while each step waits in unscaled time, so the two clocks can differ.
                volumeOttenuto = Mathf.Lerp(volumeIniziale, valoreBoxato, (elapsedTime / durataTransizione));
                audioSource.volume = volumeOttenuto;

                elapsedTime += Time.deltaTime;

                // This always evaluates to 0.01 seconds, so the volume is updated about every 10
                // ms of real time.
                yield return new WaitForUnscaledSeconds(Mathf.Clamp(0.01f, 0f, 0.01f));
            }
        }

        // The new maximum is committed only after the fade loop.
        if (salvaMassimo)
            volumeMassimo = valoreBoxato;
        // Once the fade ends, the AudioSource volume is the scaled maximum.
        audioSource.volume = valoreBoxato;
        coroutineVolume = null;
        callbackCompletata?.Invoke();
    }
    #endregion Imposta volume massimo interno
    #endregion Impostazioni

    #region Setters
    private void SetIsPaused(bool valore) => isPaused = valore;
    private void SetIsPlaying(bool valore) => isPlaying = valore;
    #endregion Setters

    #region Utility
    /// <summary>
    /// Stops the current transport coroutine before another one starts, so that two of them never
    /// change the play and pause flags at the same time.
    /// </summary>
    private void FermaCoroutineMultimedia()
    {
        if (coroutineMultimedia != null)
            Utils.StopCoroutine(ref coroutineMultimedia, this);
        coroutineMultimedia = null;
    }
    #endregion Utility

    #region Debug
    [Serializable] 
    public class Debug
    {
        public string nomeTraccia;
        public string nomeTracciaSuccessiva;
        public float durataTransizione;
        /// <summary>
        /// The inspector slider uses the same 0–100 scale that ImpostaVolumeMassimo expects.
        /// </summary>
        [Range( 0f, 100f )] public float volumeDaImpostare;
    }
    #endregion Debug

    /// <summary>
    /// When the component is added or reset in the editor, the required AudioSource on the same
    /// object is wired in automatically.
    /// </summary>
    private void Reset()
    {
        // Ottengo una reference alla singola AudioSource
        audioSource = GetComponent<AudioSource>();
    }
}

using System.Collections;
using System.Collections.Generic;
using UnityEngine;

/// <summary>
/// Sounds play through a fixed pool of numeroCanali AudioSources, created as children in Awake.
/// </summary>
public class AudioManager : Singleton<AudioManager>
{
    [Header("Setup")]
    [Header("Canali contemporanei")]
    public int numeroCanali;

    [Header("Controllo suoni contemporanei")]
    public bool limitaSuoniContemporanei;

    [EnableIf("limitaSuoniContemporanei", true)]
    public int maxSuoniContemporanei;

    AudioSource[] canali;

    /// <summary>The channels, as the games that play on one of them by number call them.</summary>
    public AudioSource[] suoni => canali;

    /// <summary>
    /// The clips looping by tag, each on its own source.
    /// </summary>
    readonly Dictionary<string, AudioSource> loop = new Dictionary<string, AudioSource>();

    /// <summary>
    /// The name some games reach the sounds by.
    /// </summary>
    public static AudioManager main => Instance;

    public static void Riproduci(AudioClip clip)
    {
        Instance.Play(clip);
    }

    /// <summary>
    /// Plays a clip once from a point of the scene, on an object of its own that goes when the
    /// clip ends.
    /// </summary>
    public static AudioSource SpawnSound(AudioClip clip, Vector3 posizione, float pitch = 1)
    {
        var oggetto = new GameObject("Suono_" + clip.name);
        oggetto.transform.position = posizione;
        AudioSource sorgente = oggetto.AddComponent<AudioSource>();
        sorgente.clip = clip;
        sorgente.pitch = pitch;
        sorgente.Play();
        Destroy(oggetto, clip.length / Mathf.Abs(pitch == 0 ? 1 : pitch));
        return sorgente;
    }

    public static void PlayOneShotAndDestroy(AudioClip clip, Vector3 posizione)
    {
        SpawnSound(clip, posizione);
    }

    public static void PlaySfx(AudioClip clip)
    {
        Instance.Play(clip);
    }

    /// <summary>
    /// One of the clips at random, at a pitch drawn between the two given.
    /// </summary>
    public static void PlaySfxVariable(AudioClip[] clips, float pitchMinimo, float pitchMassimo)
    {
        Instance.Play(clips, (pitchMinimo + pitchMassimo) / 2, (pitchMassimo - pitchMinimo) / 2);
    }

    /// <summary>
    /// Sets the sound for a new scene: every channel and loop falls silent.
    /// </summary>
    public void Ambienta()
    {
        foreach (AudioSource canale in canali)
            canale.Stop();
        foreach (AudioSource sorgente in loop.Values)
            sorgente.Stop();
    }

    public void PlayEffect(AudioClip clip, float volume)
    {
        Play(clip, 1, 0, volume);
    }

    public void PlayEffectSound(AudioClip clip)
    {
        Play(clip);
    }

    public void PlaySound(AudioClip clip)
    {
        Play(clip);
    }

    /// <summary>
    /// Loops the clip under a tag on a source of its own; the same clip and tag restarts it.
    /// </summary>
    public AudioSource Loop(AudioClip clip, string tag, float volume)
    {
        string chiave = tag + "/" + clip.name;
        if (!loop.TryGetValue(chiave, out AudioSource sorgente) || sorgente == null)
        {
            var oggetto = new GameObject("Loop_" + chiave);
            oggetto.transform.parent = transform;
            loop[chiave] = sorgente = oggetto.AddComponent<AudioSource>();
        }
        sorgente.clip = clip;
        sorgente.loop = true;
        sorgente.volume = volume;
        sorgente.Play();
        return sorgente;
    }

    public void Fermati(AudioClip clip, string tag)
    {
        if (loop.TryGetValue(tag + "/" + clip.name, out AudioSource sorgente) && sorgente != null)
            sorgente.Stop();
    }

    public void Pausa(AudioClip clip, string tag)
    {
        if (loop.TryGetValue(tag + "/" + clip.name, out AudioSource sorgente) && sorgente != null)
            sorgente.Pause();
    }

    public override void Awake()
    {
        base.Awake();

        // The pool size is fixed at Awake; numeroCanali must be at least 1, because index 0 is the
        // fallback channel.
        canali = new AudioSource[numeroCanali];

        for (int i = 0; i < canali.Length; i++)
        {
            GameObject go = new GameObject();
            go.transform.parent = transform;
            go.name = "Channel_" + i;

            canali[i] = go.AddComponent<AudioSource>();
        }
    }

    public void Play(AudioClip clip, float pitch = 1, float randomPitch = 0, float volume = 1, int channel = 0, bool waitForComplete = false, bool playOnEmptyChannel = true)
    {
        int canaleDaUsare = 0;

        if (playOnEmptyChannel == true)
        {
            canaleDaUsare = channel;

            //Metto il canale sempre in play per aggirare il mobile quando muto
            if (channel < 0)
            {
                // Picks the first idle or muted channel, or channel 0 if all are busy.
                for (int i = 0; i < canali.Length; i++)
                {
                    if (canali[i].isPlaying == false || canali[i].volume == 0)
                    {
                        canaleDaUsare = i;

                        break;
                    }

                    if (i == canali.Length - 1)
                    {
                        canaleDaUsare = 0;
                    }
                }

                for (int i = 0; i < canali.Length; i++)
                {
                    if (i != canaleDaUsare && canali[i].isPlaying == false)
                    {
                        canali[i].volume = 0;
                        canali[i].Play();
                    }
                }
            }
        }
        else
        {
            // Without playOnEmptyChannel, the first idle channel before the last is used;
            // otherwise channel 0.
            for (int i = 0; i < canali.Length; i++)
            {
                if (i == canali.Length - 1)
                {
                    canaleDaUsare = 0;
                }
                else
                {
                    if (canali[i].isPlaying == false)
                    {
                        canaleDaUsare = i;

                        break;
                    }
                }
            }
        }

        AudioSource canaleSelezionato = canali[canaleDaUsare];

        if (canaleSelezionato.isPlaying == true)
        {
            if (limitaSuoniContemporanei == true)
            {
                // When limiting is on and more than maxSuoniContemporanei channels are busy, the
                // new sound is dropped instead of cutting off the current one.
                List<AudioSource> listaCanaliPlaying = new List<AudioSource>();

                foreach (AudioSource a in canali)
                {
                    if (a.isPlaying == true && a.volume > 0)
                    {
                        listaCanaliPlaying.Add(a);
                    }
                }

                if (listaCanaliPlaying.Count > maxSuoniContemporanei)
                {
                    return;
                }
            }

            canaleSelezionato.Stop();
        }

        canaleSelezionato.clip = clip;
        // The pitch is uniform in [pitch − r, pitch + r]. For example, 1 with r 0.05 gives
        // 0.95–1.05.
        canaleSelezionato.pitch = (pitch - randomPitch) + Random.value * randomPitch * 2;
        canaleSelezionato.volume = volume;
        canaleSelezionato.Play();
    }
    public void Play(AudioClip[] arrayClip, float pitch = 1, float randomPitch = 0, float volume = 1, int channel = 0, bool waitForComplete = false, bool playOnEmptyChannel = true)
    {
        // The clip is picked at random; an empty array throws.
        Play(arrayClip[Random.Range(0, arrayClip.Length)], pitch, randomPitch, volume, channel, waitForComplete, playOnEmptyChannel);
    }

    public void Play(AudioClip suono)
    {
        Play(suono, 1, 0, 1);
    }

    /// <summary>The name the games that reach the sounds through GameManager play one by.</summary>
    public void SuonaEffetto(AudioClip clip, float pitch, float randomPitch) => Play(clip, pitch, randomPitch);

    /// <summary>
    /// Plays the clip at the volume given when the dispatcher runs it.
    /// </summary>
    public IEnumerator RiproduciSuonoDiretto(AudioClip suono, float volume)
    {
        Play(suono, 1, 0, volume);
        yield break;
    }

    public void PlayWithRandomPitch(AudioClip suono)
    {
        Play(suono, 1, 0.05f, 1);
    }

    /// <summary>
    /// There is no bounds check; the index must be within 0..numeroCanali−1.
    /// </summary>
    public bool IsChannelPlaying(int canaleDaControllare)
    {
        return canali[canaleDaControllare].isPlaying;
    }
}

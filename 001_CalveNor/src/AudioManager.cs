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
                for (int i = 0; i < canali.Length; i++)
                {
                    if (canali[i].isPlaying == false)
                    {
                        canali[i].volume = 0;
                        canali[i].Play();
                    }
                }

                // Picks the first idle channel, or channel 0 if all are busy.
                for (int i = 0; i < canali.Length; i++)
                {
                    if (canali[i].isPlaying == false)
                    {
                        canaleDaUsare = i;

                        break;
                    }

                    if (i == canali.Length - 1)
                    {
                        canaleDaUsare = 0;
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
                    if (a.isPlaying == true)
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

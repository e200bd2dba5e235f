/*
 * Extension methods on clips, clip arrays and sources. The clip ones forward to the AudioManager
 * singleton, so a clip can play, loop, stop or pause itself. The source ones set values and return
 * the source, so calls can be chained.
 */
using UnityEngine;

public static class AudioManagerExtensionMethod
{
    /// <summary>
    /// One clip is drawn at random, and its pitch falls between pitch minus randomPitch and pitch
    /// plus randomPitch.
    /// </summary>
    public static void Play(this AudioClip[] arrayClip, float pitch = 1, float randomPitch = 0, float volume = 1, int channel = 0, bool waitForComplete = false, bool playOnEmptyChannel = true)
    {
        AudioManager.instance.Play(arrayClip, pitch, randomPitch, volume, channel, waitForComplete, playOnEmptyChannel);
    }

    /// <summary>
    /// The loop is keyed by tag plus clip name, so the same clip under two tags gets two separate
    /// sources.
    /// </summary>
    public static AudioSource Loop(this AudioClip suono, string tag, float volume = 1)
    {
        return AudioManager.instance.Loop(suono, tag, volume);
    }

    public static void Fermati(this AudioClip suono, string tag)
    {
        AudioManager.instance.Fermati(suono, tag);
    }

    public static void Pausa(this AudioClip suono, string tag)
    {
        AudioManager.instance.Pausa(suono, tag);
    }

    public static void Fermati(this AudioSource sorgente)
    {
        sorgente.Stop();
    }

    public static void Pausa(this AudioSource sorgente)
    {
        sorgente.Pause();
    }

    /// <summary>
    /// Plays the clip for the whole scene, not from a point of it.
    /// </summary>
    public static AudioSource GeneraSuonoGlobale(this AudioClip suono)
    {
        return AudioManager.SpawnSound(suono, Vector3.zero);
    }

    /// <summary>
    /// Puts the source in a group of sounds, by name, so that the group can be found together.
    /// </summary>
    public static AudioSource SetGroup(this AudioSource sorgente, string gruppo)
    {
        // The group name must be a tag defined in the project's tag list.
        sorgente.gameObject.tag = gruppo;
        return sorgente;
    }

    public static AudioSource SetPitch(this AudioSource sorgente, float pitch)
    {
        // The object's destruction time was fixed from the pitch at spawn, so changing the pitch
        // here does not change when it goes.
        sorgente.pitch = pitch;
        return sorgente;
    }

    /// <summary>
    /// With the default channel 0, the clip plays on channel 0 and stops whatever plays there. A
    /// negative channel makes the manager look for an idle or muted channel instead.
    /// </summary>
    public static void Play(this AudioClip suono, float pitch = 1, float randomPitch = 0, float volume = 1, int channel = 0, bool waitForComplete = false, bool playOnEmptyChannel = true)
    {
        AudioManager.instance.Play(suono, pitch, randomPitch, volume, channel, waitForComplete, playOnEmptyChannel);
    }
}

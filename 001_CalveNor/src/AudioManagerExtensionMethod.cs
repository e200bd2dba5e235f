using UnityEngine;

/// <summary>
/// These shortcuts forward to the AudioManager singleton, so an instance must exist in the scene.
/// </summary>
public static class AudioManagerExtensionMethod
{
    /// <summary>
    /// Lets a clip or clip array call Play directly, with the same defaults as AudioManager.Play.
    /// </summary>
    public static void Play(this AudioClip[] arrayClip, float pitch = 1, float randomPitch = 0, float volume = 1, int channel = 0, bool waitForComplete = false, bool playOnEmptyChannel = true)
    {
        AudioManager.instance.Play(arrayClip, pitch, randomPitch, volume, channel, waitForComplete, playOnEmptyChannel);
    }

    public static void Play(this AudioClip suono, float pitch = 1, float randomPitch = 0, float volume = 1, int channel = 0, bool waitForComplete = false, bool playOnEmptyChannel = true)
    {
        AudioManager.instance.Play(suono, pitch, randomPitch, volume, channel, waitForComplete, playOnEmptyChannel);
    }
}

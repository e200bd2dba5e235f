using UnityEngine;
using UnityEngine.Rendering.Universal;
using NaughtyAttributes;
using UnityEngine.Rendering;
using UnityEngine.Events;

[System.Serializable]
public class OpzioniAudio:Opzioni
{
    /// <summary>
    /// volume is the master volume, written to AudioListener.volume by OpzioniManager; the music and
    /// effects volumes are kept and saved with it and leave the master as it is.
    /// </summary>
    [Range(0f, 1f)]
    public float volume = 0.5f;

    [Range(0f, 1f)]
    public float volumeMusica = 0.5f;

    [Range(0f, 1f)]
    public float volumeSFX = 0.5f;
}

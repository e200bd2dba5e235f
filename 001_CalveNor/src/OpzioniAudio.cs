using UnityEngine;
using UnityEngine.Rendering.Universal;
using NaughtyAttributes;
using UnityEngine.Rendering;
using UnityEngine.Events;

[System.Serializable]
public class OpzioniAudio:Opzioni
{
    /// <summary>
    /// All three volumes are written to AudioListener.volume by OpzioniManager.
    /// </summary>
    [Range(0f, 1f)]
    public float volume = 0.5f;

    [Range(0f, 1f)]
    public float volumeMusica = 0.5f;

    [Range(0f, 1f)]
    public float volumeSFX = 0.5f;
}

/*
 * Serializable graphics preferences: frame-rate cap, URP render scale from 0.5 to 2, and MSAA
 * quality.
 */
using UnityEngine;
using UnityEngine.Rendering.Universal;
using NaughtyAttributes;
using UnityEngine.Rendering;
using UnityEngine.Events;

[System.Serializable]
public class OpzioniGrafiche : Opzioni
{
    public int fpsMassimi;

    [Range(0.5f, 2f)]
    public float renderScale;

    public MsaaQuality antialias;
}

using System;
using TMPro;
using UnityEngine;
using UnityEngine.EventSystems;
using UnityEngine.UI;
using I2.Loc;
using UnityEngine.Events;
using UnityEngine.Networking;
using UnityEngine.Playables;
using UnityEngine.Purchasing;

/// <summary>
/// Animation timing: a wait before the start, then the run time shaped by the curve.
/// </summary>
[Serializable]
public class ParametriAnimazione
{
    public float delay;
    public float durata;
    public AnimationCurve curva;

    public float DurataComplessiva()
    {
        // Total time from the call to the end, e.g. delay 0.5 and durata 1.5 give 2.
        return delay + durata;
    }

    /// <summary>
    /// How far along the animation is, tempo seconds after the call: 0 during the delay, then the
    /// curve's value (the time itself when the curve has no keys), at the end its last value.
    /// </summary>
    public float Progresso(float tempo)
    {
        float t = durata > 0 ? Mathf.Clamp01((tempo - delay) / durata) : (tempo >= delay ? 1 : 0);
        return curva != null && curva.length > 0 ? curva.Evaluate(t) : t;
    }
}

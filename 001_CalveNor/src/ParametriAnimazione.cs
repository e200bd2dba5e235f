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
using PlayerPrefs = UnityEngine.PlayerPrefs;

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
}

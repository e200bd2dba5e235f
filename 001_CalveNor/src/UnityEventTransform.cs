using System;
using UnityEngine;
using UnityEngine.Events;

/// <summary>
/// An event that carries a transform, editable in the inspector.
/// </summary>
[Serializable]
public class UnityEventTransform : UnityEvent<Transform>
{
    /// <summary>
    /// Invokes the event on every descendant of the transform, children before their own children.
    /// </summary>
    public void applicaRicorsivamente(Transform radice)
    {
        foreach (Transform figlio in radice)
        {
            Invoke(figlio);
            applicaRicorsivamente(figlio);
        }
    }
}

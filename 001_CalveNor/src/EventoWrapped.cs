/*
 * Wraps a UnityEvent so callers can tell inspector-set listeners from code-added ones. Persistent
 * listeners come from the UnityEvent's own count, and code-added ones from a counter kept by
 * AddRuntimeListener and RemoveRuntimeListener. The generic subclass adds a typed UnityEvent<T>,
 * and invoking it also fires the parameterless base event.
 */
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

[Serializable]
public class EventoWrapped
{
    [SerializeField]
    public UnityEngine.Events.UnityEvent evento = new UnityEngine.Events.UnityEvent();

    private int runtimeListenerCount;

    public virtual int GetPersistentEventCount()
    {
        return evento.GetPersistentEventCount();
    }

    public int GetRuntimeEventCount()
    {
        return runtimeListenerCount;
    }

    public int GetEventCount()
    {
        return (GetPersistentEventCount() + runtimeListenerCount);
    }

    public void Invoke()
    {
        evento.Invoke();
    }

    public void AddRuntimeListener(UnityEngine.Events.UnityAction funzione)
    {
        evento.AddListener(funzione);
        // Listeners added straight to evento bypass this counter.
        ++runtimeListenerCount;
    }

    public void RemoveRuntimeListener(UnityEngine.Events.UnityAction funzione)
    {
        evento.RemoveListener(funzione);
        --runtimeListenerCount;
    }
}

[Serializable]
public class EventoWrapped<T>: EventoWrapped
{
    [SerializeField]
    public new UnityEngine.Events.UnityEvent<T> evento;

    /// <summary>
    /// Counts only the typed event's persistent listeners, while runtime listeners still go to the
    /// base event.
    /// </summary>
    public override int GetPersistentEventCount()
    {
        return evento.GetPersistentEventCount();
    }

    public void Invoke(T parametro)
    {
        evento.Invoke(parametro);
        base.Invoke();
    }

    /// <summary>
    /// Invoke under the name its callers use; a wrapper made in code has no event yet.
    /// </summary>
    public void ExecuteEvent(T parametro)
    {
        evento?.Invoke(parametro);
        base.Invoke();
    }
}

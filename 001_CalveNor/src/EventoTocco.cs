using System;
using UnityEngine.Events;

/// <summary>
/// An event that carries a touch, editable in the inspector.
/// </summary>
[Serializable]
public class EventoTocco : UnityEvent<Tocco>
{
}

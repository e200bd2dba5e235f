using System;
using UnityEngine;
using UnityEngine.Events;

/// <summary>
/// An event that carries a 2D trigger's other collider, editable in the inspector.
/// </summary>
[Serializable]
public class UnityEventTrigger2D : UnityEvent<Collider2D>
{
}

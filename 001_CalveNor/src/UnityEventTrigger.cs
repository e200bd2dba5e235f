using System;
using UnityEngine;
using UnityEngine.Events;

/// <summary>
/// An event that carries a trigger's other collider, editable in the inspector.
/// </summary>
[Serializable]
public class UnityEventTrigger : UnityEvent<Collider>
{
}

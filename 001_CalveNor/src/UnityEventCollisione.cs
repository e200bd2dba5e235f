using System;
using UnityEngine;
using UnityEngine.Events;

/// <summary>
/// An event that carries a collision, editable in the inspector.
/// </summary>
[Serializable]
public class UnityEventCollisione : UnityEvent<Collision>
{
}

using System;
using UnityEngine;
using UnityEngine.Events;

/// <summary>
/// An event that carries a 2D collision, editable in the inspector.
/// </summary>
[Serializable]
public class UnityEventCollisione2D : UnityEvent<Collision2D>
{
}

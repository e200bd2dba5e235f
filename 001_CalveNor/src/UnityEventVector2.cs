using System;
using UnityEngine;
using UnityEngine.Events;

/// <summary>
/// An event that carries a direction, editable in the inspector.
/// </summary>
[Serializable]
public class UnityEventVector2 : UnityEvent<Vector2>
{
}

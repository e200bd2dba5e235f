using System;
using UnityEngine.Events;

/// <summary>
/// An event that carries a string, editable in the inspector.
/// </summary>
[Serializable]
public class UnityEventStringa : UnityEvent<string>
{
}

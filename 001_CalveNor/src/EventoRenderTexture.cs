using System;
using UnityEngine.Events;

/// <summary>
/// An event raised when a render texture is ready, editable in the inspector.
/// </summary>
[Serializable]
public class EventoRenderTexture : UnityEvent
{
}

using UnityEngine;

/// <summary>
/// Marks the source of an animal's voice, whose pitch stays as it is when its player slows down or
/// speeds up.
/// </summary>
public class GestoreAudioAnimali : MonoBehaviour
{
}

using UnityEngine;

/// <summary>
/// A quick stroke of a finger: from where to where on the screen, its direction and its length.
/// </summary>
public class Swipe
{
	public Vector2 posizioneA;
	public Vector2 posizioneB;

	/// <summary>
	/// Setting it turns the stroke that way, keeping its length, or makes it the vector given when
	/// it has none yet; setting the length stretches it along its direction.
	/// </summary>
	public Vector2 direzione { get => (posizioneB - posizioneA).normalized; set => posizioneB = posizioneA + (lunghezza > 0 ? value.normalized * lunghezza : value); }

	public float lunghezza { get => Vector2.Distance(posizioneA, posizioneB); set => posizioneB = posizioneA + direzione * value; }
}

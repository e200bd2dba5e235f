using UnityEngine;

/// <summary>
/// A quick stroke of a finger: from where to where on the screen, its direction and its length.
/// </summary>
public class Swipe
{
	public Vector2 posizioneA;
	public Vector2 posizioneB;

	public Vector2 direzione => (posizioneB - posizioneA).normalized;

	public float lunghezza => Vector2.Distance(posizioneA, posizioneB);
}

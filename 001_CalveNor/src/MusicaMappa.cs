using UnityEngine;

/// <summary>
/// The map's music: the sources on its object and its children.
/// </summary>
public class MusicaMappa : MonoBehaviour
{
	public void StopAll()
	{
		foreach (AudioSource sorgente in GetComponentsInChildren<AudioSource>())
			sorgente.Stop();
	}
}

using UnityEngine;

/// <summary>
/// Plays a sound by its name: the clip of that name in Resources, through the AudioManager.
/// </summary>
public static class DebugAudio
{
	/// <summary>How the sound sits in space: Nessuno plays it flat, from no point of the scene.</summary>
	public enum livelloSuono
	{
		Nessuno
	}

	public static void Play(string nome, livelloSuono spazialita)
	{
		AudioClip clip = Resources.Load<AudioClip>(nome);
		if (clip != null && AudioManager.main != null)
			AudioManager.main.Play(clip);
	}
}

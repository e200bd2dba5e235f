using UnityEngine;

/// <summary>
/// A fade of an audio source's volume from one value to another over a time, run on the project's
/// LorrariaTween.
/// </summary>
public class TweenLerpVolumeScivolata
{
	AudioSource audioSource;
	float volumeIniziale;
	float volumeFinale;
	float tempo;

	public TweenLerpVolumeScivolata( AudioSource audioSource, float volumeIniziale, float volumeFinale, float tempo )
	{
		this.audioSource = audioSource;
		this.volumeIniziale = volumeIniziale;
		this.volumeFinale = volumeFinale;
		this.tempo = tempo;
	}

	public Tween Run()
	{
		audioSource.volume = volumeIniziale;
		return LorrariaTween.Audio( audioSource, volumeFinale, tempo );
	}
}

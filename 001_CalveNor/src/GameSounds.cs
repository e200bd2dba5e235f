using UnityEngine;

/// <summary>
/// The game's sound effects as the sushi plays them: they go to the AudioManager.
/// </summary>
public class GameSounds
{
	public static readonly GameSounds instance = new GameSounds();

	public void PlaySfx(AudioClip clip) => AudioManager.PlaySfx(clip);
}

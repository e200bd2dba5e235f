/// <summary>
/// The game-wide services by a short name: the sounds are the AudioManager's.
/// </summary>
public static class Manager
{
	public static AudioManager Audio => AudioManager.Instance;
}

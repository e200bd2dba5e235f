/// <summary>
/// The game's fixed settings.
/// </summary>
public static class Settings
{
	/// <summary>Seconds a panel takes to fade in or out.</summary>
	public const float DURATA_FADE = 0.25f;
}

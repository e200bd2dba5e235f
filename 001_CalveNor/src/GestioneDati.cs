/// <summary>
/// The data the game keeps while it runs: the user's settings.
/// </summary>
public static class GestioneDati
{
	public static SettingsOpzioni settings = new SettingsOpzioni();
}

using System;

/// <summary>
/// The user's display settings that the pieces read through GestioneDati.
/// </summary>
[Serializable]
public class SettingsOpzioni
{
	/// <summary>Normale draws every piece alike; Giocatore colours each with its player's texture.</summary>
	public enum ShaderModes { Normale, Giocatore }

	public ShaderModes shader_mode;
}

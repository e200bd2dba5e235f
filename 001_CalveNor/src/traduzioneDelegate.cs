using UnityEngine;

/// <summary>
/// Where the menus take the language to show.
/// </summary>
public static class traduzioneDelegate
{
	public static SystemLanguage prendiLingua() => Application.systemLanguage;
}

using UnityEngine;

/// <summary>
/// The project's log: a line with its seriousness and its category.
/// </summary>
public static class Logs
{
	public static void Print(string messaggio, GravitaLogs gravita, string categoria)
	{
		Debug.Log("[" + categoria + ", " + gravita + "] " + messaggio);
	}
}

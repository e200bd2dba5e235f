using UnityEngine;

namespace CalveNor.TwoPlayers.Tools
{
	/// <summary>
	/// Messages for the developer.
	/// </summary>
	public static class DebugUtils
	{
		/// <summary>
		/// A short message over the game for the given seconds; the player here has no toast, so the
		/// message goes to the log.
		/// </summary>
		public static void StartToast(string messaggio, float secondi, bool lungo)
		{
			Debug.Log("Toast: " + messaggio);
		}
	}
}

using System.Collections;

namespace Com.CalveNor.TwoPlayers.Services
{
	/// <summary>
	/// The user's locale data for tracking; there is no tracking service here to load it for.
	/// </summary>
	public static class LocaleDataUtils
	{
		public static IEnumerator InitializeCo()
		{
			yield break;
		}
	}
}

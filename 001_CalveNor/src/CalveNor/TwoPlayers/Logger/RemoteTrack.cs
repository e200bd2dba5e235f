using System.Collections.Generic;
using System.Linq;

namespace CalveNor.TwoPlayers.Logger
{
	/// <summary>
	/// Remote tracking of technical values; here they go to the log.
	/// </summary>
	public static class RemoteTrack
	{
		public static void Track(string evento, Dictionary<string, string> valori)
		{
			PS.Logs.Log.Info("Track {0} {1}", evento, string.Join(", ", valori.Select(v => v.Key + "=" + v.Value)));
		}
	}
}

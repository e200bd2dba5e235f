using System.Collections.Generic;
using System.Linq;

namespace Com.CalveNor.TwoPlayers.Services
{
	/// <summary>
	/// Sends the game's analytics events. There is no analytics service here: each event is written
	/// to the log and kept in inviati.
	/// </summary>
	public class EventManager
	{
		public static EventManager Instance { get; } = new EventManager();

		public readonly List<(string nome, Dictionary<string, object> parametri)> inviati = new List<(string, Dictionary<string, object>)>();

		/// <summary>Nothing to connect to here.</summary>
		public void Initialize()
		{
		}

		public void Send(string nome, Dictionary<string, object> parametri)
		{
			inviati.Add((nome, parametri));
			PS.Logs.Log.Info("Event {0} {1}", nome, string.Join(", ", parametri.Select(p => p.Key + "=" + p.Value)));
		}
	}
}

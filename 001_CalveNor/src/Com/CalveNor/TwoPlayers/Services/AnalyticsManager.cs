using System.Collections.Generic;

namespace Com.CalveNor.TwoPlayers.Services
{
	/// <summary>
	/// The analytics events' other name; they go out through EventManager.
	/// </summary>
	public class AnalyticsManager
	{
		public static AnalyticsManager Instance { get; } = new AnalyticsManager();

		public void SendEvent(string nome, Dictionary<string, object> parametri)
		{
			EventManager.Instance.Send(nome, parametri);
		}
	}
}

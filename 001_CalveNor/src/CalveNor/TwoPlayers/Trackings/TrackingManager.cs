/*
 * Reports a notification click as a "notification_click" event with the tracking's eventKey under
 * "key"; TrackCo is a coroutine that ends right after sending.
 */
using System.Collections;
using System.Collections.Generic;
using Com.CalveNor.TwoPlayers.Services;

namespace CalveNor.TwoPlayers.Trackings
{
	/// <summary>
	/// Sends the trackings as analytics events.
	/// </summary>
	public class TrackingManager
	{
		public static TrackingManager instance { get; } = new TrackingManager();

		public IEnumerator TrackCo(NotificationClickTracking tracking)
		{
			EventManager.Instance.Send("notification_click", new Dictionary<string, object> { { "key", tracking.eventKey } });
			yield break;
		}
	}
}

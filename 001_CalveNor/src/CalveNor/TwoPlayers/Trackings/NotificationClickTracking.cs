namespace CalveNor.TwoPlayers.Trackings
{
	/// <summary>
	/// A tap on a notification, by the notification's key.
	/// </summary>
	public class NotificationClickTracking
	{
		public string eventKey;
	}
}

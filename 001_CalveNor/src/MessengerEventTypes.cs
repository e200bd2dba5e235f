/// <summary>
/// The names of the events Messenger carries.
/// </summary>
public static class MessengerEventTypes
{
	/// <summary>The app goes to the background (true) or comes back (false).</summary>
	public const string INTERNAL_PAUSE = "INTERNAL_PAUSE";
}

namespace Com.CalveNor.TwoPlayers.Services
{
	/// <summary>
	/// Starts the ads at launch; they are AdManager's.
	/// </summary>
	public class SmartAdManager
	{
		public static SmartAdManager Instance { get; } = new SmartAdManager();

		public void Initialize()
		{
			if (AdManager.Instance != null)
				AdManager.Instance.Inizializza();
		}
	}
}

namespace Com.CalveNor.TwoPlayers.Services
{
	/// <summary>
	/// The user's preferences that the program keeps across launches.
	/// </summary>
	public class UserPrefsManager
	{
		public static UserPrefsManager Instance { get; } = new UserPrefsManager();

		public UserPrefsData Data { get; } = new UserPrefsData();
	}

	public class UserPrefsData
	{
		/// <summary>An interstitial is due once per app open, from the second one on.</summary>
		public readonly AppOpenCountDeadline AppOpenCountUntilInterstitialAd = new AppOpenCountDeadline("AppOpenCountUntilInterstitialAd", 2, 1);

		/// <summary>The remove-ads offer comes back after three more app opens.</summary>
		public readonly AppOpenCountDeadline AppOpenCountUntilDenyRemoveAdsModalDeadline = new AppOpenCountDeadline("AppOpenCountUntilDenyRemoveAdsModalDeadline", 3, 3);
	}
}

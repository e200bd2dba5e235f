namespace Com.CalveNor.TwoPlayers.Services
{
	/// <summary>
	/// Shows the interstitial ads, through AdManager, and counts them.
	/// </summary>
	public class MediationManager
	{
		public static MediationManager Instance { get; } = new MediationManager();

		public int InterstitialsShown { get; private set; }

		public bool IsShowingInterstitialAd { get; private set; }

		public void ShowInterstitialAd()
		{
			InterstitialsShown++;
			PS.Logs.Log.Info("Interstitial ad {0}", InterstitialsShown);
			if (AdManager.Instance != null)
				AdManager.Instance.ShowAd();
		}
	}
}

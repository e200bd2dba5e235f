/*
 * Forwards interstitial requests to AdManager's singleton, logging each request and doing nothing
 * else when no AdManager instance exists; IsShowingInterstitialAd is false then too.
 */
namespace Com.CalveNor.TwoPlayers.Services
{
	/// <summary>
	/// Shows the interstitial ads, through AdManager.
	/// </summary>
	public class MediationManager
	{
		public static MediationManager Instance { get; } = new MediationManager();

		public bool IsShowingInterstitialAd => AdManager.Instance != null && AdManager.Instance.IsShowingAd;

		public void ShowInterstitialAd()
		{
			PS.Logs.Log.Info("Interstitial ad requested");
			if (AdManager.Instance != null)
				AdManager.Instance.ShowAd();
		}
	}
}

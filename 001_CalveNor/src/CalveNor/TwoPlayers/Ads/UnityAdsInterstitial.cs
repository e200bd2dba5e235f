using System;
using UnityEngine.Advertisements;

namespace CalveNor.TwoPlayers.Ads
{
	/// <summary>
	/// Interstitials from Unity Ads, one placement per IInterstitial.Placement, named after it.
	/// </summary>
	internal class UnityAdsInterstitial : IInterstitial
	{
		private readonly string gameId;
		private readonly bool testMode;

		public UnityAdsInterstitial(string gameId, bool testMode)
		{
			this.gameId = gameId;
			this.testMode = testMode;
		}

		public void Initialize()
		{
			Advertisement.Initialize(gameId, testMode);
		}

		/// <summary>
		/// A skipped ad was shown as well as a finished one.
		/// </summary>
		public void Show(IInterstitial.Placement placement, Action<bool> callback)
		{
			Advertisement.Show(placement.ToString(), new ShowOptions { resultCallback = risultato => callback?.Invoke(risultato != ShowResult.Failed) });
		}

		public bool IsReady(IInterstitial.Placement placement)
		{
			return Advertisement.IsReady(placement.ToString());
		}
	}
}

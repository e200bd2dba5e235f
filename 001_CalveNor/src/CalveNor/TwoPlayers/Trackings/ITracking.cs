/*
 * Declares analytics calls for the level lifecycle, application pause, consent, session count,
 * notification clicks and each interstitial stage from request to impression or failure.
 */
using UnityEngine;
using Firebase.RemoteConfig;
using UnityEngine.Networking;

namespace CalveNor.TwoPlayers.Trackings
{
	internal interface ITracking
	{
		void TrackLevelBegin(string levelName, string playType, string difficulty);

		/// <summary>
		/// Quit and finish also carry the play time, which begin cannot yet know.
		/// </summary>
		void TrackLevelQuit(string levelName, string playType, string difficulty, float playTime);

		void TrackLevelFinished(string levelName, string playType, string difficulty, float playTime);

		void TrackApplicationPause(bool pause);

		void TrackStartConsent(bool targetedAds);

		void TrackStartSession(int sessionCount);

		void TrackNotificationClick(string key);

		/// <summary>
		/// Interstitial calls name the network and placement as plain strings, not as
		/// IInterstitial.Placement values.
		/// </summary>
		void TrackInterstitialRequest(string network, string placement);

		void TrackInterstitialOpenDelay(string network, string placement, float delay);

		void TrackInterstitialImpression(string network, string placement);

		/// <summary>
		/// Load and show failures are tracked apart, each with its own error text.
		/// </summary>
		void TrackInterstitialFailedToLoad(string network, string placement, string error);

		void TrackInterstitialFailedToShow(string network, string placement, string error);
	}
}

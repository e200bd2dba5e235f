/*
 * Declares the interstitial ad contract by placement. Show hands its outcome back through an
 * Action<bool> callback, not a return value.
 */
using UnityEngine;
using UnityEngine.Advertisements;
using System;
using CalveNor.TwoPlayers.Trackings;
using GoogleMobileAds.Common.Mediation.UnityAds;
using GoogleMobileAds;

namespace CalveNor.TwoPlayers.Ads
{
	internal interface IInterstitial
	{
		/// <summary>
		/// GameFinished is the only placement, so every call keyed by placement takes this value.
		/// </summary>
		public enum Placement
		{
			GameFinished
		}

		void Initialize();

		void Show(IInterstitial.Placement placement, Action<bool> callback);

		bool IsReady(IInterstitial.Placement placement);
	}
}

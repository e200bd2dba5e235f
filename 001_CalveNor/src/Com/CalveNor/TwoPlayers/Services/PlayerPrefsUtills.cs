using UnityEngine;

namespace Com.CalveNor.TwoPlayers.Services
{
	/// <summary>
	/// The saved values about the remove-ads subscription.
	/// </summary>
	public static class PlayerPrefsUtills
	{
		public const string PREF_REMOVE_ADS_SUBSCRIPTION_EXPIRATION_DATE = "RemoveAdsSubscriptionExpirationDate";

		public static string GetRemoveAdsSubscriptionExpirationDate()
		{
			return PlayerPrefs.GetString(PREF_REMOVE_ADS_SUBSCRIPTION_EXPIRATION_DATE, "");
		}
	}
}

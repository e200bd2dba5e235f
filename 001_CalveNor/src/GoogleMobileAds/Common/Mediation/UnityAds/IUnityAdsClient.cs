/*
 * Declares one call that passes the GDPR consent flag to Unity Ads mediation.
 */
namespace GoogleMobileAds.Common.Mediation.UnityAds
{
	public interface IUnityAdsClient
	{
		void SetGDPRConsentMetaData(bool consent);
	}
}

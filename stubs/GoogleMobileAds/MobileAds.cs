// Stand-in for Google Mobile Ads (GoogleMobileAds.Api): the ad network's entry point.
namespace GoogleMobileAds.Api
{
    public static class MobileAds { }
}

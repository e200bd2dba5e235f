// Stand-in for Unity Ads (UnityEngine.Advertisements): the ad network's entry point.
namespace UnityEngine.Advertisements
{
    public static class Advertisement { }
}

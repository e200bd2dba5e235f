// Stand-in for UnityEngine.Screen: a phone screen whose size the start and the tests may set.
namespace UnityEngine
{
    public static class Screen
    {
        public static int width { get; set; } = 1080;
        public static int height { get; set; } = 1920;
        public static ScreenOrientation orientation { get; set; } = ScreenOrientation.Portrait;
        public static Resolution currentResolution => new Resolution { width = width, height = height, refreshRate = 60 };
    }

    public struct Resolution
    {
        public int width, height, refreshRate;
    }

    public enum ScreenOrientation { Portrait = 1, PortraitUpsideDown = 2, LandscapeLeft = 3, LandscapeRight = 4, AutoRotation = 5 }
}

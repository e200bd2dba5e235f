// Stand-in for UnityEngine.Application: an Android player; persistentDataPath is read from the setting UNITY_PERSISTENT_DATA_PATH.
using System;
using System.IO;

namespace UnityEngine
{
    public static class Application
    {
        static Application() => Engine.Resetting += () =>
        {
            targetFrameRate = -1;
            systemLanguage = SystemLanguage.English;
            internetReachability = NetworkReachability.ReachableViaLocalAreaNetwork;
        };

        public static bool isPlaying => true;
        public static bool isEditor => false;
        public static RuntimePlatform platform => RuntimePlatform.Android;
        public static int targetFrameRate { get; set; } = -1;
        public static SystemLanguage systemLanguage { get; set; } = SystemLanguage.English;
        public static NetworkReachability internetReachability { get; set; } = NetworkReachability.ReachableViaLocalAreaNetwork;

        /// <summary>The folder the player keeps its data in; it always exists, as on a device.</summary>
        public static string persistentDataPath
            => Directory.CreateDirectory(Environment.GetEnvironmentVariable("UNITY_PERSISTENT_DATA_PATH")
               ?? Path.Combine(Environment.GetFolderPath(Environment.SpecialFolder.LocalApplicationData), "CalveNor")).FullName;

        /// <summary>Records the address; Engine.OpenedUrls holds what was asked to open.</summary>
        public static void OpenURL(string url) => Engine.OpenedUrls.Add(url);

        public static void Quit() => Engine.Quit();

        /// <summary>What this player can do: it loads scenes, asynchronously too.</summary>
        public static class SupportedFeatures
        {
            public static bool SupportsScenesFeature() => true;
        }
    }

    public enum RuntimePlatform { OSXPlayer = 1, IPhonePlayer = 8, Android = 11 }

    public enum NetworkReachability { NotReachable, ReachableViaCarrierDataNetwork, ReachableViaLocalAreaNetwork }

    public enum SystemLanguage { English = 10, Italian = 21, Portuguese = 28, Romanian = 29, Russian = 30, Spanish = 34 }
}

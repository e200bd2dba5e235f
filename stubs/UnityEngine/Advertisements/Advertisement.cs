// Stand-in for Unity Ads (UnityEngine.Advertisements): an ad network with one ad always loaded once initialised and
// online. An ad shows for Advertisement.showDuration seconds of frames, then closes and reports its result.
using System;
using System.Collections;

namespace UnityEngine.Advertisements
{
    public enum ShowResult { Failed, Skipped, Finished }

    public class ShowOptions
    {
        public Action<ShowResult> resultCallback { get; set; }
    }

    public static class Advertisement
    {
        sealed class Player : MonoBehaviour { }

        public static float showDuration = 1;
        public static bool isInitialized { get; private set; }
        public static bool isShowing { get; private set; }

        static Advertisement() => Engine.Resetting += () => isInitialized = isShowing = false;

        /// <summary>
        /// Initialisation finishes at once here and testMode is ignored; Unity Ads initialises over
        /// the network.
        /// </summary>
        public static void Initialize(string gameId, bool testMode) => isInitialized = !string.IsNullOrEmpty(gameId);

        public static bool IsReady(string placementId)
            => isInitialized && !isShowing && Application.internetReachability != NetworkReachability.NotReachable;

        public static void Show(string placementId, ShowOptions showOptions)
        {
            if (!IsReady(placementId))
            {
                showOptions?.resultCallback?.Invoke(ShowResult.Failed);
                return;
            }
            isShowing = true;
            var go = new GameObject("UnityAds");
            Object.DontDestroyOnLoad(go);
            go.AddComponent<Player>().StartCoroutine(Close(go, showOptions));
        }

        static IEnumerator Close(GameObject go, ShowOptions showOptions)
        {
            yield return new WaitForSecondsRealtime(showDuration);
            isShowing = false;
            Object.Destroy(go);
            showOptions?.resultCallback?.Invoke(ShowResult.Finished);
        }
    }
}

// Stand-in for the PS logging and account packages: log lines go to Debug.Log; the account has nothing to set up here.
using System.Collections;
using UnityEngine;

namespace PS.Logs
{
    public static class Log
    {
        /// <summary>Seconds since the program started.</summary>
        public static double Time => UnityEngine.Time.realtimeSinceStartup;

        public static void Info(string format, params object[] args) => Debug.Log(args.Length == 0 ? format : string.Format(format, args));

        public static void Error(string message) => Debug.LogError(message);
    }
}

namespace PS.Welneto.User
{
    public static class AccountManager
    {
        public static IEnumerator InitializeCo()
        {
            yield break;
        }
    }
}

// Stand-in for Firebase Remote Config: the defaults the code sets are the values it reads back; there is no server,
// so a fetch fails as a fetch does offline and leaves the defaults in force.
using System;
using System.Collections.Generic;
using System.Globalization;
using System.Threading.Tasks;

namespace Firebase.RemoteConfig
{
    public enum LastFetchStatus { Success, Failure, Pending }

    public enum FetchFailureReason { Invalid, Throttled, Error }

    public class ConfigInfo
    {
        public LastFetchStatus LastFetchStatus { get; internal set; } = LastFetchStatus.Pending;
        public FetchFailureReason LastFetchFailureReason { get; internal set; } = FetchFailureReason.Invalid;
        public DateTime FetchTime { get; internal set; } = DateTime.MinValue;
    }

    public struct ConfigValue
    {
        internal ConfigValue(string value) { StringValue = value; }
        public string StringValue { get; }
    }

    public sealed class FirebaseRemoteConfig
    {
        readonly Dictionary<string, string> defaults = new Dictionary<string, string>();

        public static FirebaseRemoteConfig DefaultInstance { get; private set; } = new FirebaseRemoteConfig();

        static FirebaseRemoteConfig() => UnityEngine.Engine.Resetting += () => DefaultInstance = new FirebaseRemoteConfig();

        public ConfigInfo Info { get; } = new ConfigInfo();

        public Task SetDefaultsAsync(IDictionary<string, object> defaultValues)
        {
            foreach (var pair in defaultValues) defaults[pair.Key] = Convert.ToString(pair.Value, CultureInfo.InvariantCulture);
            return Task.CompletedTask;
        }

        public Task<ConfigInfo> EnsureInitializedAsync() => Task.FromResult(Info);

        /// <summary>Nothing was fetched, so there is nothing new to activate.</summary>
        public Task<bool> ActivateAsync() => Task.FromResult(false);

        public Task FetchAsync(TimeSpan cacheExpiration)
        {
            Info.LastFetchStatus = LastFetchStatus.Failure;
            Info.LastFetchFailureReason = FetchFailureReason.Error;
            return Task.FromException(new FirebaseException("Fetch failed: no connection to the Remote Config server"));
        }

        public ConfigValue GetValue(string key) => new ConfigValue(defaults.TryGetValue(key, out string value) ? value : "");
    }
}

namespace Firebase
{
    public class FirebaseException : Exception
    {
        public FirebaseException(string message) : base(message) { }
    }
}

namespace Firebase.Extensions
{
    public static class TaskExtension
    {
        /// <summary>Runs the continuation on the main thread, in the frame after the task ends.</summary>
        public static Task ContinueWithOnMainThread(this Task task, Action<Task> continuation)
        {
            var done = new TaskCompletionSource<bool>();
            task.ContinueWith(t => UnityEngine.Engine.RunOnMainThread(() =>
            {
                continuation(t);
                done.SetResult(true);
            }));
            return done.Task;
        }
    }
}

// Stand-in for SKUnityToolkit's helpers: one instance per type, the resource path of a music track, stopping a coroutine, waiting in unscaled time.
using System.Collections.Generic;
using UnityEngine;

namespace SKUnityToolkit
{
    public static class Instances
    {
        static readonly Dictionary<System.Type, Object> first = new Dictionary<System.Type, Object>();

        /// <summary>The first instance of its type goes on; a later one is destroyed with its object and gets null.</summary>
        public static T ForOnce<T>(T instance) where T : Component
        {
            if (first.TryGetValue(typeof(T), out Object existing) && existing && existing != instance)
            {
                Object.Destroy(instance.gameObject);
                return null;
            }
            first[typeof(T)] = instance;
            return instance;
        }
    }

    public static class Utils
    {
        /// <summary>The path under Resources of a track by its name ("Musica/name"), which it also gives back as boxed.</summary>
        public static string boxAll(string name, out string boxed)
        {
            boxed = "Musica/" + name;
            return boxed;
        }

        public static void StopCoroutine(ref Coroutine coroutine, MonoBehaviour owner)
        {
            if (coroutine != null) owner.StopCoroutine(coroutine);
            coroutine = null;
        }
    }

    public sealed class WaitForUnscaledSeconds : CustomYieldInstruction
    {
        readonly float until;
        public WaitForUnscaledSeconds(float seconds) { until = Time.unscaledTime + seconds; }
        public override bool keepWaiting => Time.unscaledTime < until;
    }
}

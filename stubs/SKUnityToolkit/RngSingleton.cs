// Stand-in for SKUnityToolkit: its shared random-number source.
using System.Collections.Generic;

namespace SKUnityToolkit
{
    public class RngSingleton
    {
        public static RngSingleton main { get; } = new RngSingleton();

        public T Choose<T>(IList<T> items) => items[UnityEngine.Random.Range(0, items.Count)];
    }
}

// Stand-in for SKUnityToolkit's array extensions: the index of the first element that matches.
using System;

namespace SKUnityToolkit
{
    public static class ArrayExtensions
    {
        /// <summary>True with the index of the first element that matches; false with -1 when none does.</summary>
        public static bool TryGetIndex<T>(this T[] array, Predicate<T> match, out int index)
        {
            index = Array.FindIndex(array, match);
            return index >= 0;
        }
    }
}

// Stand-in for UnityEngine.Random: the engine's random numbers.
namespace UnityEngine
{
    public static class Random
    {
        static System.Random generator = new System.Random();

        /// <summary>Engine.Reset draws again from a fixed seed, so that a launch in a test plays the same each run.</summary>
        internal static void Reset() => generator = new System.Random(0);

        public static float value => (float)generator.NextDouble();

        /// <summary>A float between min and max, both included.</summary>
        public static float Range(float minInclusive, float maxInclusive) => minInclusive + (maxInclusive - minInclusive) * value;

        /// <summary>An int from min up to max, max excluded; min when max is not above it.</summary>
        public static int Range(int minInclusive, int maxExclusive)
            => maxExclusive > minInclusive ? generator.Next(minInclusive, maxExclusive) : minInclusive;

        public static Vector3 insideUnitSphere
        {
            get
            {
                Vector3 p;
                do p = new Vector3(Range(-1f, 1f), Range(-1f, 1f), Range(-1f, 1f));
                while (p.sqrMagnitude > 1);
                return p;
            }
        }
    }
}

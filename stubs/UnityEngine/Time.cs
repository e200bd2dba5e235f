// Stand-in for UnityEngine.Time: the game's clock, advanced only by Engine.Step.
namespace UnityEngine
{
    public static class Time
    {
        internal static bool inFixedStep;
        static float frameDelta;

        public static float time { get; private set; }
        public static float unscaledTime { get; private set; }
        /// <summary>
        /// Unity reads the real clock here, even in the middle of a frame. This stub returns the
        /// stepped unscaled time.
        /// </summary>
        public static float realtimeSinceStartup => unscaledTime;
        public static float deltaTime => inFixedStep ? fixedDeltaTime : frameDelta * timeScale;
        public static float unscaledDeltaTime => frameDelta;
        public static bool inFixedTimeStep => inFixedStep;
        public static float fixedDeltaTime { get; set; } = 0.02f;
        public static float timeScale { get; set; } = 1;

        internal static void Advance(float delta)
        {
            frameDelta = delta;
            time += delta * timeScale;
            unscaledTime += delta;
        }

        internal static void Reset()
        {
            time = unscaledTime = frameDelta = 0;
            timeScale = 1;
            fixedDeltaTime = 0.02f;
        }
    }
}

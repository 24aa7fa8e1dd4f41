// Stand-in for UnityEngine.Time (Unity 4 API): frame clock advanced by Engine.Frame.
namespace UnityEngine
{
    public sealed class Time
    {
        // Kept in double so that long runs of small steps compare exactly enough with waits.
        internal static double timeExact;
        internal static double realtimeExact;

        public static float time
        {
            get { return (float)timeExact; }
        }

        public static float deltaTime { get; private set; }

        public static float unscaledDeltaTime { get; private set; }

        public static float realtimeSinceStartup
        {
            get { return (float)realtimeExact; }
        }

        public static int frameCount { get; private set; }

        public static float timeScale { get; set; } = 1f;

        internal static void Advance(float dt)
        {
            unscaledDeltaTime = dt;
            deltaTime = dt * timeScale;
            timeExact += deltaTime;
            realtimeExact += dt;
            frameCount++;
        }

        internal static void Reset()
        {
            timeExact = 0;
            realtimeExact = 0;
            deltaTime = 0f;
            unscaledDeltaTime = 0f;
            frameCount = 0;
            timeScale = 1f;
        }
    }
}

// Stand-in for the engine (UnityEngine): game time, in frames of 1/30 s (scaled by timeScale) and unscaled time.
namespace UnityEngine
{
    public static class Time
    {
        static float scale = 1f;
        internal static float levelLoadTime;

        public static float time { get; private set; }
        public static float deltaTime { get; private set; }
        public static float unscaledTime { get; private set; }
        public static float unscaledDeltaTime { get; private set; }
        /// <summary>
        /// Unlike Unity, where this keeps advancing in real time within a frame, here it is
        /// unscaledTime, which changes only once per frame.
        /// </summary>
        public static float realtimeSinceStartup { get { return unscaledTime; } }
        public static float timeSinceLevelLoad { get { return time - levelLoadTime; } }
        public static int frameCount { get; private set; }
        public static float timeScale { get { return scale; } set { scale = value < 0f ? 0f : value; } }

        internal static void BeginFrame(float frame)
        {
            frameCount++;
            unscaledDeltaTime = frame;
            unscaledTime += frame;
            // Unity caps deltaTime at Time.maximumDeltaTime; this stub does not, so a long frame
            // passes through whole.
            deltaTime = frame * scale;
            time += deltaTime;
        }
    }
}

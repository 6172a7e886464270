// Stand-in for the Unity engine (UnityEngine.Time): frame times kept by EngineLoop.RunFrame.
using System.Diagnostics;

namespace UnityEngine
{
    public partial class Time
    {
        /// <summary>
        /// The stopwatch starts when this class is first used, so realtimeSinceStartup counts from
        /// then, not from player start as in Unity.
        /// </summary>
        static readonly Stopwatch s_Clock = Stopwatch.StartNew();
        internal static float s_Time;
        internal static float s_DeltaTime;
        internal static float s_UnscaledTime;
        internal static float s_UnscaledDeltaTime;
        internal static float s_FixedTime;
        static int s_FrameCount;
        static float s_TimeScale = 1f;

        internal static void BeginFrame(float unscaledDeltaTime)
        {
            if (unscaledDeltaTime < 0f) unscaledDeltaTime = 0f;
            s_FrameCount++;
            s_UnscaledDeltaTime = unscaledDeltaTime;
            s_UnscaledTime += unscaledDeltaTime;
            // Unlike Unity, deltaTime is not capped at maximumDeltaTime, so one long frame passes
            // its whole length through.
            s_DeltaTime = unscaledDeltaTime * s_TimeScale;
            s_Time += s_DeltaTime;
        }

        public static float time { get { return EngineLoop.s_InFixedUpdate ? s_FixedTime : s_Time; } }
        public static float deltaTime { get { return EngineLoop.s_InFixedUpdate ? fixedDeltaTime : s_DeltaTime; } }
        public static float unscaledTime { get { return s_UnscaledTime; } }
        public static float unscaledDeltaTime { get { return s_UnscaledDeltaTime; } }
        public static float fixedDeltaTime { get; set; } = 0.02f;
        public static int frameCount { get { return s_FrameCount; } }
        public static float realtimeSinceStartup { get { return (float)s_Clock.Elapsed.TotalSeconds; } }
        public static float timeScale
        {
            get { return s_TimeScale; }
            set { s_TimeScale = value < 0f ? 0f : value; }
        }
    }
}

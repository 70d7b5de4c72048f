// Stand-in for UnityEngine's Time (plain .NET, no engine; advanced by EngineLoop.Step).
using System;
using System.Diagnostics;

namespace UnityEngine
{
    public static partial class Time
    {
        private static readonly Stopwatch clock = Stopwatch.StartNew();
        private static double gameTime;
        private static double unscaledGameTime;
        private static float frameDelta;
        private static float unscaledFrameDelta;
        private static float scale = 1f;
        internal static bool inFixedUpdate;

        internal static double timeAsDouble
        {
            get { return gameTime; }
        }

        public static float time
        {
            get { return (float)gameTime; }
        }

        public static float deltaTime
        {
            get { return inFixedUpdate ? fixedDeltaTime : frameDelta; }
        }

        public static float unscaledTime
        {
            get { return (float)unscaledGameTime; }
        }

        public static float unscaledDeltaTime
        {
            get { return unscaledFrameDelta; }
        }

        public static float realtimeSinceStartup
        {
            get { return (float)clock.Elapsed.TotalSeconds; }
        }

        public static float timeScale
        {
            get { return scale; }
            set { scale = Math.Max(0f, value); }
        }

        public static float fixedDeltaTime { get; set; } = 0.02f;

        public static int frameCount { get; private set; }

        internal static void Advance(float step)
        {
            frameCount++;
            unscaledFrameDelta = step;
            frameDelta = step * scale;
            gameTime += frameDelta;
            unscaledGameTime += step;
        }

        internal static void Reset()
        {
            gameTime = 0;
            unscaledGameTime = 0;
            frameDelta = 0f;
            unscaledFrameDelta = 0f;
            scale = 1f;
            frameCount = 0;
            inFixedUpdate = false;
        }
    }
}

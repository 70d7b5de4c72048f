// Stand-in for UnityEngine's Random (plain .NET, no engine).
using System;

namespace UnityEngine
{
    public static partial class Random
    {
        private static int seedValue = Environment.TickCount;
        private static System.Random generator = new System.Random(seedValue);

        public static int seed
        {
            get { return seedValue; }
            set { InitState(value); }
        }

        public static void InitState(int seed)
        {
            seedValue = seed;
            generator = new System.Random(seed);
        }

        public static float value
        {
            // This never returns 1 here, unlike Unity, whose value can be 1.0.
            get { return (float)generator.NextDouble(); }
        }

        public static int Range(int min, int max)
        {
            if (min == max)
            {
                return min;
            }
            if (max > min)
            {
                return min + (int)(generator.NextDouble() * ((long)max - min));
            }
            return min - (int)(generator.NextDouble() * ((long)min - max));
        }

        public static float Range(float min, float max)
        {
            return min + (max - min) * value;
        }
    }
}

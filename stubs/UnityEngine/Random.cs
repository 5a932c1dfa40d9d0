// Stand-in for Unity's UnityEngine.Random (engine math), written for the .NET host.
using System;

namespace UnityEngine
{
    public static class Random
    {
        static global::System.Random rng = new global::System.Random();

        /// <summary>
        /// This value never reaches 1, unlike Unity's value, whose range includes 1.
        /// </summary>
        public static float value => (float)rng.NextDouble();

        public static float Range(float min, float max) => min + (max - min) * value;

        public static int Range(int min, int max)
        {
            if (min < max) return min + (int)(rng.NextDouble() * ((long)max - min));
            if (min > max) return min - (int)(rng.NextDouble() * ((long)min - max));
            return min;
        }

    }
}

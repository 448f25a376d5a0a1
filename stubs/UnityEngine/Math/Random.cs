// Stand-in for the engine (UnityEngine): Random, the engine's random number source
using System;

namespace UnityEngine
{
    public static class Random
    {
        static readonly System.Random source = new System.Random();

        /// <summary>
        /// Always below 1, as NextDouble is, unlike Unity, where value and the float Range can
        /// return their upper bound.
        /// </summary>
        public static float value { get { return (float)source.NextDouble(); } }

        public static float Range(float minInclusive, float maxInclusive)
        {
            return minInclusive + (maxInclusive - minInclusive) * value;
        }

        public static int Range(int minInclusive, int maxExclusive)
        {
            if (minInclusive < maxExclusive) return source.Next(minInclusive, maxExclusive);
            if (minInclusive == maxExclusive) return minInclusive;
            return maxExclusive + 1 + source.Next(minInclusive - maxExclusive);
        }

        public static Vector2 insideUnitCircle
        {
            get
            {
                double radius = Math.Sqrt(source.NextDouble()), angle = source.NextDouble() * 2.0 * Math.PI;
                return new Vector2((float)(radius * Math.Cos(angle)), (float)(radius * Math.Sin(angle)));
            }
        }
    }
}

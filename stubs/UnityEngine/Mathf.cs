// Stand-in for the game engine: float helpers.
using System;

namespace UnityEngine
{
    public static class Mathf
    {
        public static float Abs(float f)
        {
            return Math.Abs(f);
        }

        public static float Max(float a, float b)
        {
            return Math.Max(a, b);
        }

        public static float Min(float a, float b)
        {
            return Math.Min(a, b);
        }

        public static float Clamp(float value, float min, float max)
        {
            // With min above max this always gives min, unlike Unity.
            return Math.Max(min, Math.Min(max, value));
        }
    }
}

// Stand-in for the game engine: the random source. InitState fixes the sequence.
namespace UnityEngine
{
    public static class Random
    {
        static System.Random source = new System.Random();
        const int Steps = 1 << 24;

        public static void InitState(int seed)
        {
            source = new System.Random(seed);
        }

        // From 0 to 1, both ends included.
        public static float value
        {
            get { return source.Next(0, Steps + 1) / (float)Steps; }
        }

        // Both ends included.
        public static float Range(float min, float max)
        {
            return min + (max - min) * value;
        }

        // The upper end is excluded.
        public static int Range(int min, int max)
        {
            return max <= min ? min : source.Next(min, max);
        }
    }
}

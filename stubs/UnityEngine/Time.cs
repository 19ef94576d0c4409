// Stand-in for the game engine: frame time. The host runs frames of a fixed length, and
// deltaTime and time follow timeScale.
namespace UnityEngine
{
    public static class Time
    {
        public static float timeScale = 1f;
        public static float deltaTime { get; internal set; }
        public static float time { get; internal set; }
        public static float unscaledDeltaTime { get; internal set; }
        public static float fixedDeltaTime { get { return Engine.frameLength; } }
    }
}

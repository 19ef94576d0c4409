// Stand-in for the game engine: whether an animator plays on scaled or unscaled time.
namespace UnityEngine
{
    public enum AnimatorUpdateMode
    {
        Normal,
        UnscaledTime
    }
}

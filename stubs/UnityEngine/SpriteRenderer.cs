// Stand-in for the game engine: draws a sprite. Nothing is drawn; the engine only tracks whether a
// camera sees the object, to send OnBecameInvisible when none does any more.
namespace UnityEngine
{
    public class SpriteRenderer : Component
    {
        public Sprite sprite;
        internal bool isVisible;
    }
}

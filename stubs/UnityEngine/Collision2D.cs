// Stand-in for the game engine: what a body touched.
namespace UnityEngine
{
    public class Collision2D
    {
        public Collider2D collider { get; internal set; }

        public GameObject gameObject { get { return collider.gameObject; } }
    }
}

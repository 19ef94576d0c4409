// Stand-in for the game engine: an orthographic camera; it sees orthographicSize above and below
// its position, and that times aspect to each side.
namespace UnityEngine
{
    public class Camera : Behaviour
    {
        public float orthographicSize = 5f;
        public float aspect = 16f / 9f;

        internal bool Sees(Vector3 point)
        {
            Vector3 p = transform.position;
            return System.Math.Abs(point.x - p.x) <= orthographicSize * aspect && System.Math.Abs(point.y - p.y) <= orthographicSize;
        }
    }
}

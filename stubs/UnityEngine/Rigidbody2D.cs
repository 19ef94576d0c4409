// Stand-in for the game engine: a 2D body. A Dynamic body falls under gravity and rests on the
// colliders below it; a Static one holds still.
namespace UnityEngine
{
    public class Rigidbody2D : Component
    {
        RigidbodyType2D type = RigidbodyType2D.Dynamic;
        public Vector2 velocity;
        public float mass = 1f;
        public float gravityScale = 1f;
        public bool freezeRotation;

        public RigidbodyType2D bodyType
        {
            get { return type; }
            set
            {
                type = value;
                if (value == RigidbodyType2D.Static)
                {
                    velocity = Vector2.zero;
                }
            }
        }

        // A force over one physics step.
        public void AddForce(Vector2 force)
        {
            if (type == RigidbodyType2D.Dynamic)
            {
                velocity += force / mass * Time.fixedDeltaTime;
            }
        }
    }
}

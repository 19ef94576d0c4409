// Stand-in for the game engine: how a 2D body moves.
namespace UnityEngine
{
    public enum RigidbodyType2D
    {
        Dynamic,
        Kinematic,
        Static
    }
}

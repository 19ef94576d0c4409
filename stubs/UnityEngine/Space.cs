// Stand-in for the game engine: the space a move is given in.
namespace UnityEngine
{
    public enum Space
    {
        World,
        Self
    }
}

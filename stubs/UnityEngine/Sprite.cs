// Stand-in for the game engine: a picture; the host makes blank ones as placeholder art.
namespace UnityEngine
{
    public class Sprite : Object
    {
        public Sprite(string name)
        {
            this.name = name;
        }
    }
}

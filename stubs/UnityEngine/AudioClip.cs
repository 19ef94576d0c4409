// Stand-in for the game engine: a sound; the host makes blank ones with a length as placeholder
// sound.
namespace UnityEngine
{
    public class AudioClip : Object
    {
        public float length { get; private set; }

        public AudioClip(string name, float length)
        {
            this.name = name;
            this.length = length;
        }
    }
}

// Stand-in for the game engine: a text file from the Resources folder.
namespace UnityEngine
{
    public class TextAsset : Object
    {
        public string text { get; private set; }

        internal TextAsset(string name, string text)
        {
            this.name = name;
            this.text = text;
        }
    }
}

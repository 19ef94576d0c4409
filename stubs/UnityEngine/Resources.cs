// Stand-in for the game engine: loads a text asset by its path under the Resources folder that
// ships beside the game, without its extension; null when there is none.
using System.IO;

namespace UnityEngine
{
    public static class Resources
    {
        public static T Load<T>(string path) where T : Object
        {
            string folder = Path.GetDirectoryName(Path.Combine(Engine.resourcesPath, path));
            if (typeof(T) != typeof(TextAsset) || !Directory.Exists(folder))
            {
                return null;
            }
            foreach (string file in Directory.GetFiles(folder, Path.GetFileName(path) + ".*"))
            {
                return (T)(Object)new TextAsset(Path.GetFileName(path), File.ReadAllText(file));
            }
            return null;
        }
    }
}

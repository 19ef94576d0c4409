// Stand-in for the game engine: scene loading by index and opening addresses, which are recorded
// for the host to read.
namespace UnityEngine
{
    public static class Application
    {
        public static int loadedLevel { get { return Engine.currentScene; } }

        public static void LoadLevel(int index)
        {
            Engine.pendingScene = index;
        }

        public static void OpenURL(string url)
        {
            Engine.openedUrls.Add(url);
            Engine.Report("open " + url);
        }
    }
}

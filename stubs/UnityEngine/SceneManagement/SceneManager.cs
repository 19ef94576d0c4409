// Stand-in for the game engine: loads a scene by index at the end of the frame.
namespace UnityEngine.SceneManagement
{
    public static class SceneManager
    {
        public static void LoadScene(int sceneBuildIndex)
        {
            Application.LoadLevel(sceneBuildIndex);
        }
    }
}

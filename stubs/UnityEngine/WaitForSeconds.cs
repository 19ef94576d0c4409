// Stand-in for the game engine: a coroutine pause in scaled time, so timeScale 0 holds it.
namespace UnityEngine
{
    public class WaitForSeconds
    {
        internal float seconds;

        public WaitForSeconds(float seconds)
        {
            this.seconds = seconds;
        }
    }
}

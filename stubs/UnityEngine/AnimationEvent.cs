// Stand-in for the game engine: a method that a clip calls, through SendMessage, when its time
// passes; parameter is an optional int, float or string.
namespace UnityEngine
{
    public class AnimationEvent
    {
        public float time;
        public string functionName;
        public object parameter;

        public AnimationEvent(float time, string functionName, object parameter = null)
        {
            this.time = time;
            this.functionName = functionName;
            this.parameter = parameter;
        }
    }
}

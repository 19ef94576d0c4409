// Stand-in for the game engine: a UI slider; its value stays within minValue and maxValue.
namespace UnityEngine.UI
{
    public class Slider : Behaviour
    {
        public float minValue = 0f;
        public float maxValue = 1f;
        float current;

        public float value
        {
            get { return current; }
            set { current = Mathf.Clamp(value, minValue, maxValue); }
        }
    }
}

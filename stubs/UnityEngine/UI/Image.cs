// Stand-in for the game engine: a UI image; its fillAmount stays within 0 and 1.
namespace UnityEngine.UI
{
    public class Image : Behaviour
    {
        float fill = 1f;

        public float fillAmount
        {
            get { return fill; }
            set { fill = Mathf.Clamp(value, 0f, 1f); }
        }
    }
}

// Stand-in for the game engine: a component that can be enabled and disabled.
namespace UnityEngine
{
    public class Behaviour : Component
    {
        public bool enabled { get; set; } = true;

        internal bool isActiveAndEnabled
        {
            get { return enabled && IsAlive() && gameObject.activeInHierarchy && !gameObject.isAsset; }
        }
    }
}

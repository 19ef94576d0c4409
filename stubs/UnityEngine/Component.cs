// Stand-in for the game engine: a part attached to a GameObject.
namespace UnityEngine
{
    public class Component : Object
    {
        public GameObject gameObject { get; internal set; }

        public Transform transform { get { return gameObject.transform; } }

        public override string name
        {
            get { return gameObject.name; }
            set { gameObject.name = value; }
        }

        public string tag
        {
            get { return gameObject.tag; }
            set { gameObject.tag = value; }
        }

        internal override bool IsAlive()
        {
            return !destroyed && gameObject.IsAlive();
        }

        public T GetComponent<T>()
        {
            return gameObject.GetComponent<T>();
        }

        // The copy that Instantiate makes; engine state that belongs to one object starts over.
        internal virtual Component CloneFor(GameObject owner)
        {
            Component copy = (Component)MemberwiseClone();
            copy.gameObject = owner;
            return copy;
        }
    }
}

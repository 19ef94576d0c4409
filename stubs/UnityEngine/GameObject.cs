// Stand-in for the game engine: an object in the scene, holding a Transform and other components.
using System;
using System.Collections.Generic;

namespace UnityEngine
{
    public class GameObject : Object
    {
        public string tag = "Untagged";
        public int layer;
        bool active = true;
        internal bool isAsset;
        internal bool keepOnLoad;
        internal readonly List<Component> components = new List<Component>();

        public Transform transform { get; private set; }

        public GameObject() : this("New Game Object")
        {
        }

        public GameObject(string name)
        {
            this.name = name;
            transform = new Transform();
            transform.gameObject = this;
            components.Add(transform);
            Engine.objects.Add(this);
        }

        public bool activeSelf { get { return active; } }

        public bool activeInHierarchy
        {
            get { return active && (transform.parent == null || transform.parent.gameObject.activeInHierarchy); }
        }

        // The first object of that name in the scene, or null.
        public static GameObject Find(string name)
        {
            // Names are matched whole here, so a name holding '/' finds only an object carrying
            // that exact name, whereas Unity reads '/' as a path through the hierarchy.
            return Engine.objects.Find(o => o.name == name && o.activeInHierarchy);
        }

        public void SetActive(bool value)
        {
            bool wasActive = activeInHierarchy;
            active = value;
            if (wasActive && !activeInHierarchy)
            {
                // Coroutines stop with their object.
                foreach (GameObject o in Engine.Subtree(this))
                {
                    foreach (MonoBehaviour b in o.Behaviours())
                    {
                        b.StopAllCoroutines();
                    }
                }
            }
            else if (!wasActive && activeInHierarchy)
            {
                Engine.AwakeTree(this);
            }
        }

        public T AddComponent<T>() where T : Component
        {
            return (T)AddComponent(typeof(T));
        }

        public Component AddComponent(Type type)
        {
            Component component = (Component)Activator.CreateInstance(type);
            component.gameObject = this;
            components.Add(component);
            MonoBehaviour behaviour = component as MonoBehaviour;
            if (behaviour != null && activeInHierarchy && !isAsset)
            {
                behaviour.CallAwake();
            }
            return component;
        }

        public T GetComponent<T>()
        {
            foreach (Component c in components)
            {
                if (c is T found && !c.destroyed)
                {
                    return found;
                }
            }
            return default(T);
        }

        public T[] GetComponents<T>()
        {
            List<T> list = new List<T>();
            foreach (Component c in components)
            {
                if (c is T found && !c.destroyed)
                {
                    list.Add(found);
                }
            }
            return list.ToArray();
        }

        public T GetComponentInParent<T>()
        {
            // Every ancestor is searched here, active or not, while Unity's GetComponentInParent
            // by default passes over components on inactive GameObjects.
            for (Transform t = transform; t != null; t = t.parent)
            {
                T found = t.gameObject.GetComponent<T>();
                if (found != null)
                {
                    return found;
                }
            }
            return default(T);
        }

        internal List<MonoBehaviour> Behaviours()
        {
            List<MonoBehaviour> list = new List<MonoBehaviour>();
            foreach (Component c in components)
            {
                if (c is MonoBehaviour b && !b.destroyed)
                {
                    list.Add(b);
                }
            }
            return list;
        }

        public void SendMessage(string methodName)
        {
            SendMessage(methodName, null);
        }

        // Calls, on every script of this object, the method of that name that takes the value or
        // takes nothing. A method that returns IEnumerator is started as a coroutine.
        public void SendMessage(string methodName, object value)
        {
            bool received = false;
            foreach (MonoBehaviour b in Behaviours())
            {
                received |= b.Receive(methodName, value);
            }
            if (!received)
            {
                // Unity reports a message with no receiver as an error; this stub only writes a
                // plain log line.
                Debug.Log("SendMessage " + methodName + " has no receiver!");
            }
        }
    }
}

// Stand-in for the game engine: the part the host program drives. It registers the scenes and
// loads the first, runs frames of a fixed length, presses and releases keys, reports what was
// played and opened, and resets everything between runs.
using System;
using System.Collections.Generic;
using System.IO;
using System.Reflection;

namespace UnityEngine
{
    public static class Engine
    {
        public static float frameLength = 1f / 60f;
        public static int frameCount { get; private set; }
        public static string prefsPath = "PlayerPrefs.txt";
        public static string resourcesPath = Path.Combine(AppContext.BaseDirectory, "Resources");
        public static readonly List<AudioSource> playedSounds = new List<AudioSource>();
        public static readonly List<string> openedUrls = new List<string>();
        // What went wrong inside a script; the engine logs it and goes on with the frame.
        public static readonly List<Exception> exceptions = new List<Exception>();
        public static event Action<string> Reported;

        internal static readonly List<GameObject> objects = new List<GameObject>();
        static readonly List<(Object obj, float due)> toDestroy = new List<(Object, float)>();
        static readonly Dictionary<int, Action> scenes = new Dictionary<int, Action>();
        internal static int currentScene;
        internal static int pendingScene = -1;

        public static void RegisterScene(int index, Action build)
        {
            scenes[index] = build;
        }

        public static void LoadFirstScene()
        {
            currentScene = 0;
            scenes[0]();
        }

        public static void DefineLayer(string layerName)
        {
            if (LayerMask.NameToLayer(layerName) < 0)
            {
                LayerMask.names.Add(layerName);
            }
        }

        // An object outside the scene that Instantiate copies; it and its children get no messages.
        public static GameObject Prefab(string name)
        {
            GameObject prefab = new GameObject(name);
            MakeAsset(prefab);
            return prefab;
        }

        public static void Press(KeyCode key)
        {
            Input.held.Add(key);
            Input.down.Add(key);
        }

        public static void Release(KeyCode key)
        {
            Input.held.Remove(key);
            Input.up.Add(key);
        }

        public static void RunFrames(int count)
        {
            for (int i = 0; i < count; i++)
            {
                Frame();
            }
        }

        public static void Reset()
        {
            foreach (GameObject o in objects.ToArray())
            {
                if (o.transform.parent == null)
                {
                    DestroyNow(o);
                }
            }
            objects.Clear();
            toDestroy.Clear();
            scenes.Clear();
            currentScene = 0;
            pendingScene = -1;
            frameCount = 0;
            Time.timeScale = 1f;
            Time.time = Time.deltaTime = Time.unscaledDeltaTime = 0;
            Input.held.Clear();
            Input.down.Clear();
            Input.up.Clear();
            playedSounds.Clear();
            openedUrls.Clear();
            exceptions.Clear();
            PlayerPrefs.Forget();
            Physics2D.Reset();
        }

        static void Frame()
        {
            frameCount++;
            Time.unscaledDeltaTime = frameLength;
            // Every frame lasts exactly frameLength, scaled by timeScale, so deltaTime never
            // follows real time as it does in Unity.
            Time.deltaTime = frameLength * Time.timeScale;
            Time.time += Time.deltaTime;
            // A new script starts before its first physics step and its first Update.
            StartNew();
            // Physics moves once a frame by the whole deltaTime, whereas Unity steps physics on
            // its own fixed timestep, zero or more times a frame.
            Physics2D.Step(Time.deltaTime);
            StartNew();
            Call("Update");
            foreach (MonoBehaviour b in Behaviours())
            {
                Guard(b.StepCoroutines);
            }
            foreach (GameObject o in objects.ToArray())
            {
                Animator animator = o.GetComponent<Animator>();
                if (animator != null && animator.isActiveAndEnabled)
                {
                    Guard(animator.Advance);
                }
            }
            Call("LateUpdate");
            CheckVisibility();
            EndFrame();
        }

        static void StartNew()
        {
            List<MonoBehaviour> behaviours;
            do
            {
                behaviours = Behaviours().FindAll(b => b.awoken && !b.started && b.isActiveAndEnabled);
                foreach (MonoBehaviour b in behaviours)
                {
                    b.started = true;
                    Guard(() => b.Call("Start"));
                }
            }
            while (behaviours.Count > 0);
        }

        static void Call(string message)
        {
            foreach (MonoBehaviour b in Behaviours())
            {
                if (b.started && b.isActiveAndEnabled)
                {
                    Guard(() => b.Call(message));
                }
            }
        }

        static List<MonoBehaviour> Behaviours()
        {
            List<MonoBehaviour> list = new List<MonoBehaviour>();
            foreach (GameObject o in objects.ToArray())
            {
                list.AddRange(o.Behaviours());
            }
            return list;
        }

        static void Guard(Action action)
        {
            try
            {
                action();
            }
            catch (Exception e)
            {
                exceptions.Add(e);
                Console.Error.WriteLine(e);
            }
        }

        internal static void Send(GameObject o, string message, object argument = null)
        {
            foreach (MonoBehaviour b in o.Behaviours())
            {
                Guard(() => b.Call(message, argument));
            }
        }

        internal static void Report(string message)
        {
            if (Reported != null)
            {
                Reported(message);
            }
        }

        static void CheckVisibility()
        {
            List<Camera> cameras = new List<Camera>();
            foreach (GameObject o in objects)
            {
                Camera c = o.GetComponent<Camera>();
                if (c != null && c.isActiveAndEnabled)
                {
                    cameras.Add(c);
                }
            }
            foreach (GameObject o in objects.ToArray())
            {
                SpriteRenderer r = o.GetComponent<SpriteRenderer>();
                if (r == null || !o.activeInHierarchy)
                {
                    continue;
                }
                // An object counts as seen when some camera's view holds its transform position
                // alone, and only OnBecameInvisible is ever sent; Unity judges by the renderer's
                // bounds and also sends OnBecameVisible.
                bool seen = cameras.Exists(c => c.Sees(o.transform.position));
                if (r.isVisible && !seen)
                {
                    Send(o, "OnBecameInvisible");
                }
                r.isVisible = seen;
            }
        }

        static void EndFrame()
        {
            foreach (var entry in toDestroy.ToArray())
            {
                if (Time.time >= entry.due)
                {
                    toDestroy.Remove(entry);
                    DestroyNow(entry.obj);
                }
            }
            if (pendingScene >= 0)
            {
                int index = pendingScene;
                pendingScene = -1;
                foreach (GameObject o in objects.ToArray())
                {
                    if (o.transform.parent == null && !o.keepOnLoad)
                    {
                        DestroyNow(o);
                    }
                }
                currentScene = index;
                scenes[index]();
            }
            Input.down.Clear();
            Input.up.Clear();
        }

        internal static void ScheduleDestroy(Object obj, float t)
        {
            toDestroy.Add((obj, Time.time + t));
        }

        static void DestroyNow(Object obj)
        {
            if (obj.destroyed)
            {
                return;
            }
            GameObject go = obj as GameObject;
            Component component = obj as Component;
            if (go != null)
            {
                List<GameObject> tree = Subtree(go);
                foreach (GameObject o in tree)
                {
                    foreach (MonoBehaviour b in o.Behaviours())
                    {
                        if (b.awoken)
                        {
                            Guard(() => b.Call("OnDestroy"));
                        }
                    }
                }
                foreach (GameObject o in tree)
                {
                    o.destroyed = true;
                    o.components.ForEach(c => c.destroyed = true);
                    objects.Remove(o);
                }
                if (go.transform.parent != null)
                {
                    go.transform.parent.children.Remove(go.transform);
                }
            }
            else if (component != null)
            {
                MonoBehaviour b = component as MonoBehaviour;
                if (b != null && b.awoken)
                {
                    Guard(() => b.Call("OnDestroy"));
                }
                component.destroyed = true;
                component.gameObject.components.Remove(component);
            }
            obj.destroyed = true;
        }

        internal static List<GameObject> Subtree(GameObject root)
        {
            List<GameObject> list = new List<GameObject> { root };
            foreach (Transform child in root.transform.children)
            {
                list.AddRange(Subtree(child.gameObject));
            }
            return list;
        }

        internal static void AwakeTree(GameObject root)
        {
            foreach (GameObject o in Subtree(root))
            {
                if (o.activeInHierarchy && !o.isAsset)
                {
                    foreach (MonoBehaviour b in o.Behaviours())
                    {
                        b.CallAwake();
                    }
                }
            }
        }

        internal static void MakeAsset(GameObject root)
        {
            foreach (GameObject o in Subtree(root))
            {
                o.isAsset = true;
                objects.Remove(o);
            }
        }

        // Copies the object with its children and components; references inside the copied tree
        // point at the copies.
        internal static Object Instantiate(Object original, Vector3? position, Quaternion? rotation)
        {
            GameObject source = original as GameObject ?? ((Component)original).gameObject;
            Dictionary<Object, Object> copies = new Dictionary<Object, Object>(ReferenceEqualityComparer.Instance);
            GameObject copy = Copy(source, null, copies);
            copy.name = source.name + "(Clone)";
            if (position.HasValue)
            {
                copy.transform.position = position.Value;
                copy.transform.rotation = rotation.Value;
            }
            foreach (Object c in copies.Values)
            {
                if (c is Component && !(c is Transform))
                {
                    Remap(c, copies);
                }
            }
            AwakeTree(copy);
            return copies[original];
        }

        static GameObject Copy(GameObject source, Transform parent, Dictionary<Object, Object> copies)
        {
            GameObject go = new GameObject(source.name);
            go.tag = source.tag;
            go.layer = source.layer;
            go.SetActive(source.activeSelf);
            if (parent != null)
            {
                go.transform.parent = parent;
            }
            go.transform.localPosition = source.transform.localPosition;
            go.transform.localRotation = source.transform.localRotation;
            go.transform.localScale = source.transform.localScale;
            copies[source] = go;
            copies[source.transform] = go.transform;
            foreach (Component c in source.components)
            {
                if (!(c is Transform) && !c.destroyed)
                {
                    // CloneFor copies every field of a script, private and unserialized ones too,
                    // whereas Unity's Instantiate copies only serialized fields and leaves the
                    // rest at their initial values.
                    Component copy = c.CloneFor(go);
                    go.components.Add(copy);
                    copies[c] = copy;
                }
            }
            foreach (Transform child in source.transform.children)
            {
                Copy(child.gameObject, go.transform, copies);
            }
            return go;
        }

        // Points the script's own fields, and their arrays, at the copies.
        static void Remap(Object copy, Dictionary<Object, Object> copies)
        {
            // Only fields that hold an engine object directly or in an array are pointed at the
            // copies; a List of objects keeps the originals, unlike Unity, which remaps serialized
            // lists as well.
            for (Type t = copy.GetType(); t != null && t.Assembly != typeof(Engine).Assembly; t = t.BaseType)
            {
                foreach (FieldInfo f in t.GetFields(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly))
                {
                    object value = f.GetValue(copy);
                    Object mapped;
                    if (value is Object o && copies.TryGetValue(o, out mapped))
                    {
                        f.SetValue(copy, mapped);
                    }
                    else if (value is Array array)
                    {
                        Array fresh = (Array)array.Clone();
                        for (int i = 0; i < fresh.Length; i++)
                        {
                            if (fresh.GetValue(i) is Object element && copies.TryGetValue(element, out mapped))
                            {
                                fresh.SetValue(mapped, i);
                            }
                        }
                        f.SetValue(copy, fresh);
                    }
                }
            }
        }
    }
}

// Stand-in for the game engine: the base of every script. Messages (Awake, Start, Update, ...)
// are found by name on the script's class or its base classes, private ones included; the most
// derived class that declares the name wins.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Reflection;

namespace UnityEngine
{
    public class MonoBehaviour : Behaviour
    {
        static readonly Dictionary<(Type, string, Type), MethodInfo> methods = new Dictionary<(Type, string, Type), MethodInfo>();
        internal bool awoken;
        internal bool started;
        List<Coroutine> coroutines = new List<Coroutine>();

        public Coroutine StartCoroutine(IEnumerator routine)
        {
            Coroutine coroutine = new Coroutine(routine);
            coroutines.Add(coroutine);
            coroutine.Step();
            return coroutine;
        }

        public Coroutine StartCoroutine(string methodName)
        {
            return StartCoroutine((IEnumerator)Find(GetType(), methodName, null).Invoke(this, null));
        }

        public void StopAllCoroutines()
        {
            foreach (Coroutine c in coroutines)
            {
                c.done = true;
            }
            coroutines = new List<Coroutine>();
        }

        internal void StepCoroutines()
        {
            foreach (Coroutine c in coroutines.ToArray())
            {
                // A disabled script's coroutines go on; an inactive object's do not.
                if (IsAlive() && gameObject.activeInHierarchy && c.IsReady())
                {
                    c.Step();
                }
            }
            coroutines.RemoveAll(c => c.done);
        }

        internal override Component CloneFor(GameObject owner)
        {
            MonoBehaviour copy = (MonoBehaviour)base.CloneFor(owner);
            copy.awoken = false;
            copy.started = false;
            copy.coroutines = new List<Coroutine>();
            return copy;
        }

        internal void CallAwake()
        {
            if (!awoken)
            {
                awoken = true;
                Call("Awake");
            }
        }

        // Calls an engine message with its argument, or without one if the method takes none.
        internal void Call(string message, object argument = null)
        {
            MethodInfo method = Find(GetType(), message, argument == null ? null : argument.GetType());
            if (method != null)
            {
                Invoke(method, argument);
            }
        }

        internal bool Receive(string methodName, object value)
        {
            MethodInfo method = Find(GetType(), methodName, value == null ? null : value.GetType());
            if (method == null)
            {
                return false;
            }
            Invoke(method, value);
            return true;
        }

        void Invoke(MethodInfo method, object value)
        {
            ParameterInfo[] parameters = method.GetParameters();
            object[] arguments = null;
            if (parameters.Length == 1)
            {
                Type type = parameters[0].ParameterType;
                arguments = new object[] { value ?? (type.IsValueType ? Activator.CreateInstance(type) : null) };
            }
            object result;
            try
            {
                result = method.Invoke(this, arguments);
            }
            catch (TargetInvocationException e)
            {
                System.Runtime.ExceptionServices.ExceptionDispatchInfo.Capture(e.InnerException).Throw();
                throw;
            }
            IEnumerator routine = result as IEnumerator;
            if (routine != null)
            {
                StartCoroutine(routine);
            }
        }

        // The method of that name on the most derived class that declares it, taking an argument
        // of argumentType (or, with no argument, a value type it can default) or taking nothing.
        static MethodInfo Find(Type type, string name, Type argumentType)
        {
            var key = (type, name, argumentType);
            MethodInfo found;
            if (methods.TryGetValue(key, out found))
            {
                return found;
            }
            for (Type t = type; t != null && t != typeof(MonoBehaviour) && found == null; t = t.BaseType)
            {
                foreach (MethodInfo m in t.GetMethods(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly))
                {
                    if (m.Name != name)
                    {
                        continue;
                    }
                    ParameterInfo[] p = m.GetParameters();
                    bool fits = p.Length == 0 || (p.Length == 1 && (argumentType == null || p[0].ParameterType.IsAssignableFrom(argumentType)));
                    if (fits && (found == null || p.Length > 0))
                    {
                        found = m;
                    }
                }
            }
            methods[key] = found;
            return found;
        }
    }
}

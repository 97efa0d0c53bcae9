// Stand-in of the Unity engine, not the engine itself: its object model, the messages it sends to
// scripts, Invoke, coroutines and the frame loop, with only the members that the game's scripts
// and the start use.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Globalization;
using System.Linq;
using System.Reflection;

namespace UnityEngine
{
    public class Object
    {
        public string name;
        internal bool destroyed;

        public static implicit operator bool(Object o)
        {
            return o != null && !o.destroyed;
        }

        /// <summary>
        /// Takes effect at once: the object, its components and its children get no more messages.
        /// </summary>
        public static void Destroy(GameObject obj)
        {
            foreach (Transform child in obj.transform.children.ToArray())
            {
                Destroy(child.gameObject);
            }
            obj.transform.SetParent(null);
            obj.destroyed = true;
            obj.components.ForEach(c => c.destroyed = true);
            Engine.objects.Remove(obj);
        }

        public static void DontDestroyOnLoad(GameObject target)
        {
            target.kept = true;
        }

        public static T FindObjectOfType<T>() where T : Component
        {
            return Engine.components.OfType<T>().FirstOrDefault(c => c && c.gameObject.activeInHierarchy);
        }
    }

    public class GameObject : Object
    {
        public Transform transform;
        public bool activeSelf = true;
        internal bool kept;
        internal List<Component> components = new List<Component>();

        public GameObject(string name)
        {
            this.name = name;
            transform = new Transform { gameObject = this };
            Engine.objects.Add(this);
        }

        public bool activeInHierarchy
        {
            get { return activeSelf && (transform.parent == null || transform.parent.gameObject.activeInHierarchy); }
        }

        /// <summary>
        /// Activating sends Awake (once) and OnEnable to the components that become active.
        /// </summary>
        public void SetActive(bool value)
        {
            bool was = activeInHierarchy;
            activeSelf = value;
            if (!was && activeInHierarchy)
            {
                Engine.Enable(this);
            }
        }

        /// <summary>
        /// The component wakes before the next frame, so the values a scene sets come first.
        /// </summary>
        public T AddComponent<T>() where T : Component, new()
        {
            T component = new T { gameObject = this };
            components.Add(component);
            Engine.components.Add(component);
            return component;
        }

        public T GetComponent<T>() where T : Component
        {
            return components.OfType<T>().FirstOrDefault();
        }

        public void SendMessage(string methodName, object value = null)
        {
            if (components.Count(c => Engine.Send(c, methodName, value)) == 0)
            {
                Debug.LogError("SendMessage " + methodName + " has no receiver!");
            }
        }
    }

    public class Transform
    {
        public GameObject gameObject;
        public Transform parent;
        internal List<Transform> children = new List<Transform>();

        public void SetParent(Transform p)
        {
            if (parent != null)
            {
                parent.children.Remove(this);
            }
            parent = p;
            if (p != null)
            {
                p.children.Add(this);
            }
        }
    }

    public class Component : Object
    {
        public GameObject gameObject;
        internal bool awoken, started;
    }

    public class MonoBehaviour : Component
    {
        public static void print(object message)
        {
            Debug.Log(message);
        }

        public void Invoke(string methodName, float time)
        {
            Engine.timers.Add(new Engine.Timer { owner = this, invoke = methodName, due = Engine.now + time });
        }

        public void CancelInvoke(string methodName)
        {
            Engine.timers.RemoveAll(t => t.owner == this && t.invoke == methodName);
        }

        /// <summary>
        /// Runs the routine up to its first yield at once.
        /// </summary>
        public void StartCoroutine(IEnumerator routine)
        {
            Engine.Step(this, routine);
        }

        public void StopAllCoroutines()
        {
            Engine.timers.RemoveAll(t => t.owner == this && t.routine != null);
        }
    }

    public class WaitForSeconds
    {
        internal float seconds;

        public WaitForSeconds(float seconds)
        {
            this.seconds = seconds;
        }
    }

    /// <summary>
    /// The host's side of the stand-in, which the start drives: the objects of the loaded scenes
    /// and the frame loop.
    /// </summary>
    public static class Engine
    {
        internal static readonly List<GameObject> objects = new List<GameObject>();
        internal static readonly List<Component> components = new List<Component>();
        internal static readonly List<Timer> timers = new List<Timer>();
        internal static double now;

        internal class Timer
        {
            public Component owner;
            public string invoke;
            public IEnumerator routine;
            public double due;
        }

        /// <summary>
        /// One frame: pending components wake, Start once, Update, then due Invokes and coroutines.
        /// </summary>
        internal static void Frame()
        {
            now += Time.deltaTime;
            components.RemoveAll(c => c.destroyed);
            foreach (Component c in components.ToArray())
            {
                if (!c.awoken && c.gameObject.activeInHierarchy)
                {
                    Wake(c);
                }
            }
            foreach (Component c in components.ToArray())
            {
                if (Live(c) && !c.started)
                {
                    c.started = true;
                    Send(c, "Start", null);
                }
            }
            foreach (Component c in components.ToArray())
            {
                if (Live(c) && c.started)
                {
                    Send(c, "Update", null);
                }
            }
            foreach (Timer t in timers.ToArray())
            {
                if (t.owner && now >= t.due - 1e-6 && timers.Remove(t))
                {
                    if (t.invoke != null)
                    {
                        Send(t.owner, t.invoke, null);
                    }
                    else
                    {
                        Step(t.owner, t.routine);
                    }
                }
            }
        }

        /// <summary>
        /// What loading a scene does: destroys every object that DontDestroyOnLoad did not keep.
        /// </summary>
        internal static void Unload()
        {
            foreach (GameObject go in objects.ToArray())
            {
                if (go.transform.parent == null && !go.kept)
                {
                    Object.Destroy(go);
                }
            }
        }

        /// <summary>
        /// What the end of the process does: nothing is left, kept objects neither.
        /// </summary>
        public static void Quit()
        {
            objects.Clear();
            components.Clear();
            timers.Clear();
        }

        internal static void Enable(GameObject go)
        {
            if (!go.activeInHierarchy)
            {
                return;
            }
            foreach (Component c in go.components.ToArray())
            {
                Wake(c);
            }
            foreach (Transform child in go.transform.children.ToArray())
            {
                Enable(child.gameObject);
            }
        }

        static bool Live(Component c)
        {
            return c && c.awoken && c.gameObject.activeInHierarchy;
        }

        static void Wake(Component c)
        {
            if (!c.awoken)
            {
                c.awoken = true;
                Send(c, "Awake", null);
            }
            Send(c, "OnEnable", null);
        }

        internal static void Step(Component owner, IEnumerator routine)
        {
            try
            {
                if (routine.MoveNext())
                {
                    WaitForSeconds wait = routine.Current as WaitForSeconds;
                    timers.Add(new Timer { owner = owner, routine = routine, due = now + (wait == null ? 0 : wait.seconds) });
                }
            }
            catch (Exception e)
            {
                Debug.LogError(e);
            }
        }

        /// <summary>
        /// Calls the method of that name, private ones too, as the engine does; a thrown exception is
        /// logged and the game goes on. A method that returns IEnumerator, as Start may, runs as a
        /// coroutine. Returns whether the component has such a method.
        /// </summary>
        internal static bool Send(Component c, string method, object value)
        {
            MethodInfo m = c.GetType().GetMethods(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic)
                .FirstOrDefault(x => x.Name == method && x.GetParameters().Length == (value == null ? 0 : 1));
            if (m == null || c.destroyed)
            {
                return false;
            }
            try
            {
                object[] args = value == null ? null : new[] { Convert.ChangeType(value, m.GetParameters()[0].ParameterType, CultureInfo.InvariantCulture) };
                IEnumerator routine = m.Invoke(c, args) as IEnumerator;
                if (routine != null)
                {
                    Step(c, routine);
                }
            }
            catch (Exception e)
            {
                Debug.LogError(e.InnerException ?? e);
            }
            return true;
        }
    }
}

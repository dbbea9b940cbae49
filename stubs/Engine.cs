// Stand-in for the engine: the scene, its fixed frame loop, time, input, logging and quitting.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Reflection;

namespace UnityEngine
{
    /// <summary>The stand-in's own calls: the start and the tests build a scene and run its frames.</summary>
    public static class Engine
    {
        internal class Call
        {
            public MonoBehaviour owner;
            public string method;
            public IEnumerator routine;
            public float at, rate;
            public int frame;
            public bool done;
        }

        internal static List<GameObject> objects = new List<GameObject>();
        internal static List<Object> destroyQueue = new List<Object>();
        internal static List<Call> invokes = new List<Call>();
        internal static List<Call> routines = new List<Call>();
        static Dictionary<(Type, string), MethodInfo> methods = new Dictionary<(Type, string), MethodInfo>();

        public static int frameCount { get; private set; }
        public static bool quit { get; internal set; }
        public static IReadOnlyList<GameObject> scene => objects;

        /// <summary>Clears the whole world: objects, time, input and pending calls.</summary>
        public static void Reset()
        {
            foreach (GameObject go in objects)
            {
                go.destroyed = true;
                go.components.ForEach(c => c.destroyed = true);
            }
            objects.Clear();
            destroyQueue.Clear();
            invokes.Clear();
            routines.Clear();
            Physics2D.touching.Clear();
            Input.Clear(true);
            frameCount = 0;
            quit = false;
        }

        /// <summary>Takes an object out of the scene, to serve as a prefab for Instantiate.</summary>
        public static GameObject Prefab(GameObject go)
        {
            objects.Remove(go);
            foreach (Transform child in go.transform.children)
            {
                Prefab(child.gameObject);
            }
            return go;
        }

        public static void Run(float seconds)
        {
            for (int i = (int)Math.Round(seconds / Time.deltaTime); i > 0 && !quit; i--)
            {
                Frame();
            }
        }

        /// <summary>
        /// Unlike Unity, which calls Awake as soon as a component is added to an active object,
        /// this stub calls Awake and Start for new components only at the start of the next Frame,
        /// and it runs FixedUpdate exactly once per frame.
        /// </summary>
        public static void Frame()
        {
            List<GameObject> now = new List<GameObject>(objects);
            now.ForEach(Awake);
            ForEach(now, b =>
            {
                if (!b.started)
                {
                    b.started = true;
                    Send(b, "Start");
                }
            });
            ForEach(now, b => Send(b, "FixedUpdate"), true);
            Physics2D.Step();
            ForEach(now, b => Send(b, "Update"), true);
            Due(invokes, c => Send(c.owner, c.method));
            Due(routines, Resume);
            for (int i = 0; i < destroyQueue.Count; i++)
            {
                Kill(destroyQueue[i]);
            }
            destroyQueue.Clear();
            Input.Clear(false);
            frameCount++;
        }

        internal static void Awake(GameObject go)
        {
            if (go.activeInHierarchy && !go.destroyed)
            {
                foreach (MonoBehaviour b in go.GetComponents<MonoBehaviour>())
                {
                    if (!b.awoken)
                    {
                        b.awoken = true;
                        Send(b, "Awake");
                    }
                }
            }
        }

        static void ForEach(List<GameObject> list, Action<MonoBehaviour> action, bool startedOnly = false)
        {
            foreach (GameObject go in list)
            {
                foreach (MonoBehaviour b in go.GetComponents<MonoBehaviour>())
                {
                    if (Live(b) && (b.started || !startedOnly))
                    {
                        action(b);
                    }
                }
            }
        }

        static bool Live(Behaviour b) => b.enabled && !b.destroyed && b.gameObject.activeInHierarchy;

        static void Due(List<Call> calls, Action<Call> run)
        {
            foreach (Call c in new List<Call>(calls))
            {
                if (!c.done && c.frame < frameCount && Time.time >= c.at - 1e-4f)
                {
                    if (c.owner.destroyed)
                    {
                        c.done = true;
                        continue;
                    }
                    c.done = c.rate <= 0 && c.routine == null;
                    c.at += c.rate;
                    run(c);
                }
            }
            calls.RemoveAll(c => c.done);
        }

        internal static void Resume(Call c)
        {
            try
            {
                c.done = !c.routine.MoveNext();
                c.at = Time.time + (c.routine.Current is WaitForSeconds w ? w.seconds : 0);
                c.frame = frameCount;
            }
            catch (Exception e)
            {
                c.done = true;
                Console.Error.WriteLine(e);
            }
        }

        /// <summary>Engine messages reach private methods too, and the most derived one of a name.</summary>
        internal static void Send(MonoBehaviour b, string name, object arg = null)
        {
            Type type = b.GetType();
            if (!methods.TryGetValue((type, name), out MethodInfo m))
            {
                for (Type t = type; m == null && t != typeof(MonoBehaviour); t = t.BaseType)
                {
                    m = Array.Find(t.GetMethods(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly), x => x.Name == name);
                }
                methods[(type, name)] = m;
            }
            try
            {
                m?.Invoke(b, m.GetParameters().Length == 0 ? null : new[] { arg });
            }
            catch (TargetInvocationException e)
            {
                Console.Error.WriteLine(e.InnerException);
            }
        }

        internal static void SendMessage(GameObject go, string name, object arg)
        {
            foreach (MonoBehaviour b in go.GetComponents<MonoBehaviour>())
            {
                if (Live(b))
                {
                    Send(b, name, arg);
                }
            }
        }

        static void Kill(Object o)
        {
            o.destroyed = true;
            if (o is GameObject go)
            {
                go.components.ForEach(c => c.destroyed = true);
                go.transform.children.ForEach(child => Kill(child.gameObject));
                if (go.transform.parent is Transform parent && !parent.destroyed)
                {
                    go.transform.SetParent(null);
                }
                objects.Remove(go);
            }
            else if (o is Component c)
            {
                c.gameObject.components.Remove(c);
            }
        }
    }

    public static class Time
    {
        public static float time => Engine.frameCount * deltaTime;
        /// <summary>
        /// Fixed at 0.02 s a frame here, with time counting frames, unlike Unity, where deltaTime
        /// varies from frame to frame.
        /// </summary>
        public static float deltaTime => 0.02f;
        public static float fixedDeltaTime => deltaTime;
    }

    public static class Application
    {
        /// <summary>The frame loop ends after the current frame.</summary>
        public static void Quit() => Engine.quit = true;
    }

    public static class Debug
    {
        public static void Log(object message) => Console.Error.WriteLine(message);
    }

    public enum KeyCode
    {
        /// <summary>
        /// Only these twelve keys exist in this stub; Unity's KeyCode has many more, with other
        /// numeric values.
        /// </summary>
        A, D, S, W, Space, LeftShift, Escape, UpArrow, DownArrow, LeftArrow, RightArrow, Mouse0
    }

    public static class Input
    {
        static HashSet<KeyCode> held = new HashSet<KeyCode>();
        static HashSet<KeyCode> down = new HashSet<KeyCode>();
        public static Vector3 mousePosition;

        /// <summary>The stand-in's own: the key goes down now and stays held until Release.</summary>
        public static void Hold(KeyCode key)
        {
            if (held.Add(key))
            {
                down.Add(key);
            }
        }

        public static void Release(KeyCode key) => held.Remove(key);

        internal static void Clear(bool all)
        {
            down.Clear();
            if (all)
            {
                held.Clear();
                mousePosition = new Vector3();
            }
        }

        public static bool GetKey(KeyCode key) => held.Contains(key);
        public static bool GetKeyDown(KeyCode key) => down.Contains(key);
        public static bool GetMouseButtonDown(int button) => button == 0 && down.Contains(KeyCode.Mouse0);
        public static bool anyKeyDown => down.Count > 0;

        /// <summary>
        /// Unlike Unity, the value jumps straight to -1, 0 or 1 without smoothing, and any name
        /// other than Horizontal reads the vertical keys, where Unity throws for an axis that is
        /// not set up.
        /// </summary>
        public static float GetAxis(string axis)
        {
            if (axis == "Horizontal")
            {
                return Axis(KeyCode.D, KeyCode.RightArrow) - Axis(KeyCode.A, KeyCode.LeftArrow);
            }
            return Axis(KeyCode.W, KeyCode.UpArrow) - Axis(KeyCode.S, KeyCode.DownArrow);
        }

        static float Axis(KeyCode key, KeyCode arrow) => held.Contains(key) || held.Contains(arrow) ? 1 : 0;
    }
}

// Stand-in for the Unity engine's player loop: scenes built by the host, the script lifecycle
// (Awake, OnEnable, Start, Update, OnDisable, OnDestroy), coroutines, Invoke, trigger overlaps of
// BoxColliders and 2D contacts, deferred Destroy and scene loads. One frame is 1/60 s.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;

namespace UnityEngine
{
    public static class Engine
    {
        class Routine
        {
            public MonoBehaviour owner;
            public IEnumerator steps;
            public object wait;
            public int frame;
            public double time;
        }

        internal static readonly List<GameObject> objects = new List<GameObject>();
        internal static readonly List<(Object obj, double at)> destroyQueue = new List<(Object, double)>();
        internal static readonly List<(MonoBehaviour owner, string method, double at)> invokes = new List<(MonoBehaviour, string, double)>();
        static readonly List<(double at, Action action)> later = new List<(double, Action)>();
        static readonly List<Routine> routines = new List<Routine>();
        static readonly Dictionary<string, Action> scenes = new Dictionary<string, Action>();
        static HashSet<(int, int)> touching = new HashSet<(int, int)>();
        static string pendingScene;

        internal static int frame;
        internal static bool building;
        internal static string sceneName = "";
        internal static double Now => frame / 60.0 + 1e-6;

        // Frame work of the tween replacement, and state that a new run starts without.
        internal static event Action Ticking, Resetting;

        public static IReadOnlyList<GameObject> Objects => objects;

        public static void AddScene(string name, Action build) => scenes[name] = build;

        // A new run: no objects, no saved prefs, time at zero.
        public static void Reset()
        {
            foreach (var g in objects.ToList()) Kill(g);
            destroyQueue.Clear(); invokes.Clear(); later.Clear(); routines.Clear(); scenes.Clear(); touching.Clear();
            pendingScene = null; frame = 0; sceneName = "";
            PlayerPrefs.prefs.Clear();
            AudioListener.volume = 1;
            Application.internetReachability = NetworkReachability.ReachableViaLocalAreaNetwork;
            Input.touches = new Touch[0];
            Resetting?.Invoke();
        }

        internal static void Later(float seconds, Action action) => later.Add((Now + seconds, action));

        internal static void LoadAtEndOfFrame(string name) => pendingScene = name;

        // Destroys every object not kept by DontDestroyOnLoad and builds the named scene.
        public static void Load(string name)
        {
            if (!scenes.TryGetValue(name, out var build))
            {
                Debug.LogError("Scene '" + name + "' couldn't be loaded because it has not been added to the build settings");
                return;
            }
            foreach (var g in objects.Where(g => g.transform.parent is null && !g.keep).ToList()) Kill(g);
            int first = objects.Count;
            sceneName = name;
            building = true;
            try { build(); }
            finally { building = false; }
            Console.WriteLine("[scene] " + name);
            foreach (var g in objects.Skip(first).ToList())
                foreach (var b in g.components.OfType<MonoBehaviour>().ToList())
                    if (b && !b.awoken && g.activeInHierarchy) Wake(b);
        }

        public static void Step()
        {
            frame++;
            foreach (var l in later.Where(l => l.at <= Now).ToList())
            {
                later.Remove(l);
                l.action();
            }
            foreach (var b in Scripts().Where(b => !b.started))
                if (Live(b))
                {
                    b.started = true;
                    Call(b, "Start");
                }
            foreach (var b in Scripts().Where(b => b.started))
                if (Live(b)) Call(b, "Update");
            Ticking?.Invoke();
            foreach (var r in routines.ToList())
            {
                if (!r.owner || !r.owner.gameObject.activeInHierarchy) routines.Remove(r);
                else if (Ready(r) && !Advance(r)) routines.Remove(r);
            }
            foreach (var i in invokes.Where(i => i.at <= Now).ToList())
            {
                invokes.Remove(i);
                if (i.owner && i.owner.gameObject.activeInHierarchy) Call(i.owner, i.method);
            }
            // Only enter messages are sent, and no Rigidbody is needed, whereas Unity also sends
            // stay and exit messages and requires a Rigidbody on one of the pair.
            Triggers();
            foreach (var d in destroyQueue.Where(d => d.at <= Now).ToList())
            {
                destroyQueue.Remove(d);
                Kill(d.obj);
            }
            if (pendingScene != null)
            {
                string name = pendingScene;
                pendingScene = null;
                Load(name);
            }
        }

        static MonoBehaviour[] Scripts() => Object.FindObjectsOfType<MonoBehaviour>();

        static bool Live(MonoBehaviour b) => b && b.awoken && b.enabled && b.gameObject.activeInHierarchy;

        internal static void Wake(MonoBehaviour b)
        {
            if (!b.awoken)
            {
                b.awoken = true;
                Call(b, "Awake");
            }
            if (b && b.enabled && b.gameObject.activeInHierarchy) Call(b, "OnEnable");
        }

        internal static void Activate(GameObject g)
        {
            foreach (var b in g.components.OfType<MonoBehaviour>().ToList()) Wake(b);
            foreach (var c in g.transform.children.ToList())
                if (c.gameObject.activeSelf) Activate(c.gameObject);
        }

        internal static void Deactivate(GameObject g)
        {
            foreach (var b in g.components.OfType<MonoBehaviour>().ToList())
                if (b.awoken && b.enabled) Call(b, "OnDisable");
            foreach (var c in g.transform.children.ToList())
                if (c.gameObject.activeSelf) Deactivate(c.gameObject);
        }

        internal static void Kill(Object o)
        {
            if (o is null || o.destroyed) return;
            if (o is GameObject g)
            {
                foreach (var c in g.transform.children.ToList()) Kill(c.gameObject);
                if (g.activeInHierarchy) Deactivate(g);
                foreach (var b in g.components.OfType<MonoBehaviour>().Where(b => b.awoken)) Call(b, "OnDestroy");
                g.destroyed = true;
                g.components.ForEach(c => c.destroyed = true);
                g.transform.parent?.children.Remove(g.transform);
                objects.Remove(g);
            }
            else if (o is Component c)
            {
                if (c is MonoBehaviour b && Live(b)) Call(b, "OnDisable");
                if (c is MonoBehaviour d && d.awoken) Call(d, "OnDestroy");
                c.destroyed = true;
                c.gameObject.components.Remove(c);
            }
        }

        // SendMessage: every script of the object that has the method, private or public, gets the call.
        internal static void Send(GameObject g, string method, object value)
        {
            foreach (var b in g.components.OfType<MonoBehaviour>().ToList())
                if (b) Call(b, method, value);
        }

        // A method with no parameters ignores the value; one that returns IEnumerator runs as a coroutine.
        // An exception is logged and the frame goes on, as in Unity.
        internal static void Call(MonoBehaviour b, string method, object value = null)
        {
            var type = b.GetType();
            MethodInfo m = null;
            for (var t = type; m == null && t != typeof(MonoBehaviour); t = t.BaseType)
                m = t.GetMethods(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly)
                    .FirstOrDefault(x => x.Name == method && x.GetParameters().Length <= 1);
            if (m == null) return;
            var p = m.GetParameters();
            object[] args = p.Length == 0 ? null
                : new[] { value ?? (p[0].ParameterType.IsValueType ? Activator.CreateInstance(p[0].ParameterType) : null) };
            try
            {
                if (m.Invoke(b, args) is IEnumerator steps) Run(b, steps);
            }
            catch (TargetInvocationException e)
            {
                Debug.LogError(e.InnerException.GetType().Name + ": " + e.InnerException.Message + " (" + type.Name + "." + method + ")");
            }
        }

        // A coroutine runs at once up to its first yield.
        internal static void Run(MonoBehaviour owner, IEnumerator steps)
        {
            var r = new Routine { owner = owner, steps = steps };
            if (Advance(r)) routines.Add(r);
        }

        static bool Advance(Routine r)
        {
            try
            {
                if (!r.steps.MoveNext()) return false;
            }
            catch (Exception e)
            {
                Debug.LogError(e.GetType().Name + ": " + e.Message + " (" + r.owner.GetType().Name + " coroutine)");
                return false;
            }
            r.wait = r.steps.Current;
            r.frame = frame;
            r.time = frame / 60.0;
            return true;
        }

        static bool Ready(Routine r)
        {
            switch (r.wait)
            {
                case WaitForSeconds w: return r.time + w.seconds <= Now;
                case WaitUntil u: return u.predicate();
                default: return frame > r.frame;
            }
        }

        // Each frame, two enabled BoxColliders on active objects that start to overlap, one of them a
        // trigger, send OnTriggerEnter to every script of both objects; two BoxCollider2Ds that start
        // to overlap send them OnCollisionEnter2D.
        static void Triggers()
        {
            var now = new HashSet<(int, int)>();
            var entered = new List<(GameObject, string, object)>();
            void Pairs<T>(string message, Func<T, T, bool> touch, Func<T, object> with) where T : Behaviour
            {
                var boxes = Object.FindObjectsOfType<T>().Where(c => c.enabled).ToList();
                for (int i = 0; i < boxes.Count; i++)
                    for (int j = i + 1; j < boxes.Count; j++)
                    {
                        T a = boxes[i], b = boxes[j];
                        if (!touch(a, b)) continue;
                        var key = (Math.Min(a.id, b.id), Math.Max(a.id, b.id));
                        now.Add(key);
                        if (touching.Contains(key)) continue;
                        entered.Add((a.gameObject, message, with(b)));
                        entered.Add((b.gameObject, message, with(a)));
                    }
            }
            Pairs<BoxCollider>("OnTriggerEnter", (a, b) => (a.isTrigger || b.isTrigger) && Overlap(a, b, false), other => other);
            // The collision argument is an empty Collision2D in this stub, whereas Unity fills it
            // with contact data.
            Pairs<BoxCollider2D>("OnCollisionEnter2D", (a, b) => Overlap(a, b, true), other => new Collision2D());
            touching = now;
            foreach (var (g, message, with) in entered) Send(g, message, with);
        }

        // Boxes of unit size times scale; a flat pair ignores depth.
        static bool Overlap(Component a, Component b, bool flat)
        {
            // Only position and scale count here, whereas Unity also applies the collider's center
            // and size and the object's rotation.
            Vector3 d = a.transform.position - b.transform.position;
            Vector3 sa = a.transform.localScale, sb = b.transform.localScale;
            return Math.Abs(d.x) * 2 < Math.Abs(sa.x) + Math.Abs(sb.x)
                && Math.Abs(d.y) * 2 < Math.Abs(sa.y) + Math.Abs(sb.y)
                && (flat || Math.Abs(d.z) * 2 < Math.Abs(sa.z) + Math.Abs(sb.z));
        }
    }

    public class WaitForSeconds
    {
        internal readonly float seconds;

        public WaitForSeconds(float seconds) => this.seconds = seconds;
    }

    public class WaitUntil
    {
        internal readonly Func<bool> predicate;

        public WaitUntil(Func<bool> predicate) => this.predicate = predicate;
    }

    public static class Time
    {
        /// <summary>
        /// Time advances a fixed step per frame in this stub, whereas Unity measures real elapsed
        /// time.
        /// </summary>
        public static float time => Engine.frame / 60f;
        /// <summary>
        /// The step is fixed at 1/60 s here, whereas Unity's deltaTime varies with how long each
        /// frame took.
        /// </summary>
        public static float deltaTime => 1 / 60f;
    }
}

namespace UnityEngine.SceneManagement
{
    public struct Scene
    {
        public string name { get; internal set; }
    }

    public static class SceneManager
    {
        // Takes effect at the end of the frame.
        public static void LoadScene(string sceneName) => Engine.LoadAtEndOfFrame(sceneName);

        public static Scene GetActiveScene() => new Scene { name = Engine.sceneName };
    }
}

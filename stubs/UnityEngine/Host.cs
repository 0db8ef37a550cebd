// Part of the plain stand-in of the Unity engine API used by the game's scripts: the host's side (scenes, frames, log) and Time.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;

namespace UnityEngine
{
    public static class Time
    {
        public static float time => (float)Host.time;
        public static float deltaTime { get; internal set; }
        public static float timeScale { get; set; } = 1f;
    }

    public static class Host
    {
        public static List<(string name, Action build)> Scenes = new List<(string name, Action build)>();
        public static List<string> Lines = new List<string>();
        public static Action<string> OnLog;
        public static bool NetworkReachable;
        public static bool AdsReady = true;

        internal static readonly List<GameObject> objects = new List<GameObject>();
        internal static readonly List<Coroutine> coroutines = new List<Coroutine>();
        internal static readonly List<(MonoBehaviour m, string name, double due)> invokes = new List<(MonoBehaviour, string, double)>();
        internal static readonly List<(Object o, double due)> destroys = new List<(Object, double)>();
        internal static double time;
        internal static int frameCount, sceneIndex = -1;
        internal static string sceneName = "", pending;
        static bool building;
        static readonly Dictionary<(Type, string), MethodInfo[]> methods = new Dictionary<(Type, string), MethodInfo[]>();
        const double Eps = 1e-5;

        public static void Log(string line)
        {
            Lines.Add(line);
            OnLog?.Invoke(line);
        }

        public static List<GameObject> AllObjects() { return objects.ToList(); }

        public static GameObject FindAny(string nameOrPath)
        {
            return objects.FirstOrDefault(g => g.activeInHierarchy && g.Is(nameOrPath)) ?? objects.FirstOrDefault(g => g.Is(nameOrPath));
        }

        public static void Load(string name)
        {
            foreach (GameObject g in objects.Where(g => g.transform.parentT == null && !g.kept).ToList()) Kill(g, true);
            Log("scene: " + name);
            sceneIndex = Scenes.FindIndex(s => s.name == name);
            sceneName = sceneIndex < 0 ? "" : name;
            building = true;
            try { if (sceneIndex >= 0) Scenes[sceneIndex].build(); }
            finally { building = false; }
            foreach (MonoBehaviour m in Scripts()) Refresh(m);
        }

        public static void Frame(float dt = 0.02f)
        {
            frameCount++;
            Time.deltaTime = dt * Time.timeScale;
            time += Time.deltaTime;
            // Scripts get only Start and Update from a frame; unlike Unity, FixedUpdate and
            // LateUpdate are never called.
            foreach (MonoBehaviour m in Scripts())
                if (m.live && !m.started)
                {
                    m.started = true;
                    if (Call(m, "Start") is IEnumerator e) StartCo(m, e, "Start");
                }
            foreach (MonoBehaviour m in Scripts()) if (m.live && m.started) Call(m, "Update");
            foreach (Coroutine c in coroutines.ToArray())
            {
                if (c.owner.destroyed) c.done = true;
                if (!c.done && c.frame < frameCount && time >= c.until - Eps) c.Step();
            }
            coroutines.RemoveAll(c => c.done);
            foreach (var i in invokes.Where(i => time >= i.due - Eps).ToList())
            {
                invokes.Remove(i);
                if (i.m) Call(i.m, i.name);
            }
            // Physics is stepped once here, after Update, coroutines and invokes, whereas Unity
            // runs its physics steps before Update in each frame.
            Physics.Step();
            foreach (var d in destroys.Where(d => time >= d.due - Eps).ToList())
            {
                destroys.Remove(d);
                Kill(d.o, true);
            }
            if (pending != null)
            {
                string n = pending;
                pending = null;
                Load(n);
            }
            Input.EndFrame();
        }

        public static void Wait(float seconds)
        {
            for (int i = Math.Max(1, (int)Math.Round(seconds / 0.02)); i > 0; i--) Frame(0.02f);
        }

        public static void Reset()
        {
            foreach (GameObject g in objects)
            {
                g.destroyed = true;
                g.comps.ForEach(c => c.destroyed = true);
            }
            objects.Clear();
            coroutines.Clear();
            invokes.Clear();
            destroys.Clear();
            Lines.Clear();
            Physics.Reset();
            pending = null;
            time = 0;
            frameCount = 0;
            Time.deltaTime = 0f;
            Time.timeScale = 1f;
            sceneName = "";
            sceneIndex = -1;
            PlayerPrefs.DeleteAll();
            Input.Clear();
            UnityEngine.Random.InitState(0);
            NetworkReachable = false;
            AdsReady = true;
            AudioListener.pause = false;
        }

        static List<MonoBehaviour> Scripts() { return objects.SelectMany(g => g.comps.OfType<MonoBehaviour>()).ToList(); }

        // Awake once when first active (held back while a scene is built), then OnEnable/OnDisable as the script goes live or not.
        internal static void Refresh(MonoBehaviour m)
        {
            if (m.destroyed) return;
            if (!m.awoken)
            {
                if (building || !m.go.activeInHierarchy) return;
                m.awoken = true;
                Call(m, "Awake");
            }
            bool on = !m.destroyed && m.enabledF && m.go.activeInHierarchy;
            if (on == m.live) return;
            m.live = on;
            Call(m, on ? "OnEnable" : "OnDisable");
        }

        internal static void Kill(Object o, bool callbacks)
        {
            if (!o) return;
            if (o is GameObject g)
            {
                List<GameObject> tree = g.Tree().ToList();
                // Destroying sends only OnDisable to live scripts; unlike Unity, OnDestroy is
                // never called.
                if (callbacks)
                    foreach (MonoBehaviour m in tree.SelectMany(x => x.comps.OfType<MonoBehaviour>()).ToList())
                        if (m.live && !m.destroyed) { m.live = false; Call(m, "OnDisable"); }
                g.transform.parentT?.children.Remove(g.transform);
                foreach (GameObject x in tree)
                {
                    x.destroyed = true;
                    x.comps.ForEach(c => c.destroyed = true);
                    objects.Remove(x);
                }
            }
            else if (o is Component c)
            {
                // Destroying a Transform is silently ignored here, while Unity refuses it with a
                // logged error.
                if (c is Transform) return;
                if (callbacks && c is MonoBehaviour m && m.live) { m.live = false; Call(m, "OnDisable"); }
                c.destroyed = true;
                c.go.comps.Remove(c);
            }
            else o.destroyed = true;
        }

        internal static Coroutine StartCo(MonoBehaviour m, IEnumerator e, string name)
        {
            if (e == null) return null;
            if (!m.go.activeInHierarchy)
            {
                Debug.LogError("Coroutine couldn't be started because the the game object '" + m.name + "' is inactive!");
                return null;
            }
            var c = new Coroutine { owner = m, method = name, routine = e };
            coroutines.Add(c);
            c.Step();
            return c;
        }

        static MethodInfo[] Methods(Type t, string name)
        {
            if (!methods.TryGetValue((t, name), out MethodInfo[] found))
            {
                var l = new List<MethodInfo>();
                for (Type b = t; b != null && b != typeof(MonoBehaviour); b = b.BaseType)
                    l.AddRange(b.GetMethods(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly)
                        .Where(x => x.Name == name && !x.IsGenericMethodDefinition));
                methods[(t, name)] = found = l.ToArray();
            }
            return found;
        }

        // A method fits when it takes nothing, or one parameter that takes the value (null: any reference type).
        internal static MethodInfo Fit(MonoBehaviour m, string name, object value)
        {
            return Methods(m.GetType(), name).FirstOrDefault(x =>
            {
                ParameterInfo[] p = x.GetParameters();
                if (p.Length == 0) return true;
                Type t = p[0].ParameterType;
                return p.Length == 1 && (value == null ? !t.IsValueType || Nullable.GetUnderlyingType(t) != null : t.IsInstanceOfType(value));
            });
        }

        internal static object Call(MonoBehaviour m, MethodInfo method, object value)
        {
            try { return method.Invoke(m, method.GetParameters().Length == 0 ? null : new[] { value }); }
            catch (Exception ex) { Debug.LogException(ex is TargetInvocationException t && t.InnerException != null ? t.InnerException : ex); }
            return null;
        }

        static object Call(MonoBehaviour m, string name)
        {
            MethodInfo method = Methods(m.GetType(), name).FirstOrDefault(x => x.GetParameters().Length == 0);
            return method == null ? null : Call(m, method, null);
        }

        internal static bool Send(MonoBehaviour m, string name, object value)
        {
            MethodInfo method = Fit(m, name, value);
            if (method == null) return false;
            if (Call(m, method, value) is IEnumerator e) StartCo(m, e, name);
            return true;
        }

        internal static void Trigger(Collider c, string message, Collider other)
        {
            foreach (MonoBehaviour m in c.go.comps.OfType<MonoBehaviour>().ToArray()) Send(m, message, other);
        }
    }
}

// Stand-in for the Unity engine (the host program): the player loop that a host drives. It keeps
// the objects, sends Awake/OnEnable/Start/Update/LateUpdate/FixedUpdate in Unity's order, runs the
// coroutines and Invoke calls on a simulated clock, loads the scenes the host registers and sends
// OnTriggerEnter/OnTriggerStay/OnTriggerExit for overlapping box colliders.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Reflection;

namespace UnityEngine
{
    public static class Engine
    {
        class Invocation { public MonoBehaviour owner; public string method; public float at, rate; }

        static List<GameObject> objects = new List<GameObject>();
        static readonly List<Object> toDestroy = new List<Object>();
        static readonly List<Invocation> invokes = new List<Invocation>();
        static readonly List<KeyValuePair<string, Action>> scenes = new List<KeyValuePair<string, Action>>();
        static readonly Dictionary<ValueTuple<Type, string, bool>, MethodInfo> methods = new Dictionary<ValueTuple<Type, string, bool>, MethodInfo>();
        static readonly HashSet<string> touching = new HashSet<string>();
        static List<Component> pending;
        static int requested = -1;

        /// <summary>Seconds of game time one frame lasts.</summary>
        public static float FrameTime = 1f / 30f;
        public static int loadedLevel = -1;

        public static string loadedLevelName { get { return loadedLevel < 0 ? "" : scenes[loadedLevel].Key; } }
        public static int SceneCount { get { return scenes.Count; } }

        /// <summary>Forgets every object, scene and timer: a fresh start of the program.</summary>
        public static void Reset()
        {
            objects = new List<GameObject>();
            toDestroy.Clear(); invokes.Clear(); scenes.Clear(); touching.Clear();
            pending = null; requested = -1; loadedLevel = -1;
            Time.Reset();
            Input.Clear();
            Application.Reset();
            Debug.errors.Clear();
        }

        public static void AddScene(string name, Action build) { scenes.Add(new KeyValuePair<string, Action>(name, build)); }

        public static int SceneIndex(string name) { return scenes.FindIndex(s => s.Key == name); }

        public static void RequestLoad(int index)
        {
            if (index < 0 || index >= scenes.Count) { Debug.LogError("Scene " + index + " couldn't be loaded"); return; }
            requested = index;
        }

        public static void LoadNow(int index)
        {
            requested = -1;
            foreach (GameObject g in objects.ToArray())
                if (!g.destroyed && g.transform.parent == null && !g.keep) DestroyNow(g);
            objects.RemoveAll(g => g.destroyed);
            loadedLevel = index;
            pending = new List<Component>();
            try { scenes[index].Value(); }
            finally
            {
                List<Component> wake = pending;
                pending = null;
                foreach (Component c in wake) if (!c.destroyed && c.gameObject.activeInHierarchy) Wake(c as Behaviour);
            }
            // Only objects kept across the load get OnLevelWasLoaded in this stub. Unity also
            // sends it to the scripts of the newly loaded scene.
            foreach (GameObject g in objects.ToArray())
                if (g.keep && g.activeInHierarchy) g.SendMessage("OnLevelWasLoaded", index, SendMessageOptions.DontRequireReceiver);
        }

        internal static void Register(GameObject g) { objects.Add(g); }

        /// <summary>Every object of the loaded scenes, inactive ones too, in the order they were made.</summary>
        public static IEnumerable<GameObject> Objects()
        {
            foreach (GameObject g in objects.ToArray()) if (!g.destroyed) yield return g;
        }

        internal static void Added(Component c)
        {
            if (pending != null) pending.Add(c);
            else if (c.gameObject.activeInHierarchy) Wake(c as Behaviour);
        }

        static void Wake(Behaviour b)
        {
            if (b == null || !(b is MonoBehaviour)) return;
            if (!b.awoken)
            {
                b.awoken = true;
                Call((MonoBehaviour)b, "Awake", null, true);
            }
            if (b.enabled && b.gameObject.activeInHierarchy) Call((MonoBehaviour)b, "OnEnable", null, true);
        }

        internal static void ActiveChanged(GameObject g, bool before)
        {
            if (pending != null || before == g.activeInHierarchy) return;
            bool now = g.activeInHierarchy;
            foreach (Transform t in g.transform.AllBelow(true))
            {
                if (t != g.transform && (!t.gameObject.activeSelf || !Above(t, g))) continue;
                foreach (Component c in t.gameObject.components.ToArray())
                {
                    MonoBehaviour m = c as MonoBehaviour;
                    if (m == null || m.destroyed) continue;
                    if (now) Wake(m);
                    else
                    {
                        if (m.enabled && m.awoken) Call(m, "OnDisable", null, false);
                        m.StopAllCoroutines();
                    }
                }
            }
        }

        // True when every object between t and g is active itself.
        static bool Above(Transform t, GameObject g)
        {
            for (Transform p = t.parent; p != null && p != g.transform; p = p.parent) if (!p.gameObject.activeSelf) return false;
            return true;
        }

        internal static void EnabledChanged(Behaviour b)
        {
            if (pending != null || !b.awoken || !b.gameObject.activeInHierarchy || !(b is MonoBehaviour)) return;
            Call((MonoBehaviour)b, b.enabled ? "OnEnable" : "OnDisable", null, false);
        }

        internal static void Destroy(Object o) { if (!toDestroy.Contains(o)) toDestroy.Add(o); }

        static void DestroyNow(Object o)
        {
            GameObject g = o as GameObject;
            if (ReferenceEquals(g, null))
            {
                Component c = (Component)o;
                if (c is MonoBehaviour) ((MonoBehaviour)c).StopAllCoroutines();
                c.gameObject.components.Remove(c);
                c.destroyed = true;
                return;
            }
            foreach (Transform t in g.transform.AllBelow(true))
            {
                foreach (Component c in t.gameObject.components)
                {
                    if (c is MonoBehaviour) ((MonoBehaviour)c).StopAllCoroutines();
                    c.destroyed = true;
                }
                t.gameObject.destroyed = true;
            }
            g.transform.SetParent(null);
        }

        static List<MonoBehaviour> Live()
        {
            List<MonoBehaviour> list = new List<MonoBehaviour>();
            foreach (GameObject g in objects.ToArray())
                if (!g.destroyed && g.activeInHierarchy)
                    foreach (Component c in g.components.ToArray())
                        if (c is MonoBehaviour) list.Add((MonoBehaviour)c);
            return list;
        }

        /// <summary>Runs one frame of the player loop.</summary>
        public static void Frame()
        {
            Time.Advance(FrameTime);
            List<MonoBehaviour> live = Live();
            foreach (MonoBehaviour m in live)
                if (m.awoken && !m.started && m.isActiveAndEnabled && !m.destroyed)
                {
                    m.started = true;
                    Call(m, "Start", null, true);
                }
            // FixedUpdate runs exactly once per frame here, with Time.fixedDeltaTime equal to that
            // frame's deltaTime. Unity steps it on a fixed timestep, so in Unity it may run zero,
            // one or several times in one frame.
            Each(live, "FixedUpdate");
            Triggers();
            Each(live, "Update");
            foreach (Invocation i in invokes.ToArray())
                if (i.at <= Time.time + 1e-4f)
                {
                    if (i.rate < 0) invokes.Remove(i); else i.at += i.rate;
                    if (!i.owner.destroyed) Call(i.owner, i.method, null, true);
                }
            RunCoroutines(false);
            Each(live, "LateUpdate");
            RunCoroutines(true);
            Input.EndFrame();
            foreach (Object o in toDestroy.ToArray()) if (!o.destroyed) DestroyNow(o);
            toDestroy.Clear();
            objects.RemoveAll(g => g.destroyed);
            if (requested >= 0) LoadNow(requested);
            PlayerPrefs.Flush();
        }

        /// <summary>Runs frames until the given seconds of game time have passed.</summary>
        public static void Run(float seconds)
        {
            float end = Time.time + seconds - FrameTime / 2;
            do Frame(); while (Time.time < end);
        }

        static void Each(List<MonoBehaviour> live, string method)
        {
            foreach (MonoBehaviour m in live)
                if (m.started && m.isActiveAndEnabled && !m.destroyed) Call(m, method, null, false);
        }

        static void RunCoroutines(bool endOfFrame)
        {
            foreach (GameObject g in objects.ToArray())
            {
                if (g.destroyed || !g.activeInHierarchy) continue;
                foreach (Component c in g.components.ToArray())
                {
                    MonoBehaviour m = c as MonoBehaviour;
                    if (m == null) continue;
                    foreach (Coroutine co in m.coroutines.ToArray())
                        if (co.Ready(endOfFrame)) co.Step();
                    m.coroutines.RemoveAll(co => co.done);
                }
            }
        }

        static void Triggers()
        {
            List<Collider> cols = new List<Collider>();
            foreach (GameObject g in objects.ToArray())
                if (!g.destroyed && g.activeInHierarchy)
                    foreach (Component c in g.components)
                        if (c is Collider && ((Collider)c).enabled) cols.Add((Collider)c);
            HashSet<string> now = new HashSet<string>();
            Dictionary<string, Collider[]> pairs = new Dictionary<string, Collider[]>();
            for (int i = 0; i < cols.Count; i++)
                for (int j = i + 1; j < cols.Count; j++)
                {
                    Collider a = cols[i], b = cols[j];
                    if (!(a.isTrigger || b.isTrigger) || a.gameObject == b.gameObject) continue;
                    if (a.attachedRigidbody == null && b.attachedRigidbody == null) continue;
                    // Overlap is tested only on the axis-aligned bounds, whatever the collider's
                    // shape. Unity tests the real shapes, so two spheres whose boxes touch count
                    // as touching here but not in Unity.
                    if (!a.bounds.Intersects(b.bounds)) continue;
                    string key = a.GetHashCode() + ":" + b.GetHashCode();
                    now.Add(key);
                    if (!touching.Contains(key)) { a.gameObject.SendMessage("OnTriggerEnter", b, SendMessageOptions.DontRequireReceiver); b.gameObject.SendMessage("OnTriggerEnter", a, SendMessageOptions.DontRequireReceiver); }
                    else { a.gameObject.SendMessage("OnTriggerStay", b, SendMessageOptions.DontRequireReceiver); b.gameObject.SendMessage("OnTriggerStay", a, SendMessageOptions.DontRequireReceiver); }
                    pairs[key] = new Collider[] { a, b };
                }
            foreach (string key in touching)
                if (!now.Contains(key) && lastPairs.ContainsKey(key))
                {
                    Collider a = lastPairs[key][0], b = lastPairs[key][1];
                    if (a && a.gameObject.activeInHierarchy) a.gameObject.SendMessage("OnTriggerExit", b, SendMessageOptions.DontRequireReceiver);
                    if (b && b.gameObject.activeInHierarchy) b.gameObject.SendMessage("OnTriggerExit", a, SendMessageOptions.DontRequireReceiver);
                }
            touching.Clear();
            touching.UnionWith(now);
            lastPairs = pairs;
        }

        static Dictionary<string, Collider[]> lastPairs = new Dictionary<string, Collider[]>();

        internal static void AddInvoke(MonoBehaviour owner, string method, float delay, float rate)
        {
            invokes.Add(new Invocation { owner = owner, method = method, at = Time.time + delay, rate = rate });
        }

        internal static void CancelInvoke(MonoBehaviour owner, string method)
        {
            invokes.RemoveAll(i => i.owner == owner && (method == null || i.method == method));
        }

        internal static bool IsInvoking(MonoBehaviour owner, string method)
        {
            return invokes.Exists(i => i.owner == owner && i.method == method);
        }

        static MethodInfo Find(Type type, string name, bool withValue)
        {
            ValueTuple<Type, string, bool> key = ValueTuple.Create(type, name, withValue);
            MethodInfo found;
            if (methods.TryGetValue(key, out found)) return found;
            for (Type t = type; t != null && found == null; t = t.BaseType)
                foreach (MethodInfo m in t.GetMethods(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly))
                    if (m.Name == name && m.GetParameters().Length <= 1)
                    {
                        if (found == null || (m.GetParameters().Length == 1) == withValue) found = m;
                    }
            methods[key] = found;
            return found;
        }

        /// <summary>Calls a method by name, private ones too, as Unity's messages do; returns what it returned.</summary>
        public static object Invoke(MonoBehaviour target, string method, object value)
        {
            MethodInfo m = Find(target.GetType(), method, value != null);
            if (m == null) return null;
            ParameterInfo[] ps = m.GetParameters();
            object[] args = ps.Length == 0 ? null : new object[] { Convert(value, ps[0].ParameterType) };
            try { return m.Invoke(target, args); }
            catch (TargetInvocationException e) { Debug.LogException(e.InnerException); return null; }
        }

        static object Convert(object value, Type t)
        {
            if (value == null || t.IsInstanceOfType(value)) return value;
            if (value is string && t != typeof(string))
            {
                if (t.IsEnum) return Enum.Parse(t, (string)value);
                return System.Convert.ChangeType(value, t, System.Globalization.CultureInfo.InvariantCulture);
            }
            return System.Convert.ChangeType(value, t);
        }

        internal static bool Call(MonoBehaviour target, string method, object value, bool startCoroutine)
        {
            MethodInfo m = Find(target.GetType(), method, value != null);
            if (m == null) return false;
            object result = Invoke(target, method, value);
            if (startCoroutine && result is IEnumerator) target.StartCoroutine((IEnumerator)result, method);
            return true;
        }
    }
}

// Stand-in for the Unity engine (the host program): GameObject, Component, Behaviour and Transform.
using System;
using System.Collections;
using System.Collections.Generic;

namespace UnityEngine
{
    public enum SendMessageOptions { RequireReceiver, DontRequireReceiver }

    public class GameObject : Object
    {
        internal readonly List<Component> components = new List<Component>();
        internal bool keep;
        bool _active = true;
        public string tag = "Untagged";
        public int layer;
        public readonly Transform transform;

        public GameObject() : this("New Game Object") { }

        public GameObject(string name)
        {
            this.name = name;
            transform = new Transform();
            transform.Attach(this);
            components.Add(transform);
            Engine.Register(this);
        }

        public GameObject gameObject { get { return this; } }
        public bool activeSelf { get { return _active; } }
        public bool activeInHierarchy { get { return !destroyed && _active && (transform.parent == null || transform.parent.gameObject.activeInHierarchy); } }
        public Collider collider { get { return GetComponent<Collider>(); } }
        public bool CompareTag(string t) { return tag == t; }

        public void SetActive(bool value)
        {
            if (_active == value) return;
            bool before = activeInHierarchy;
            _active = value;
            Engine.ActiveChanged(this, before);
        }

        public T AddComponent<T>() where T : Component { return (T)AddComponent(typeof(T)); }

        public Component AddComponent(Type t)
        {
            Component c = (Component)Activator.CreateInstance(t);
            c.Attach(this);
            components.Add(c);
            Engine.Added(c);
            return c;
        }

        public T GetComponent<T>() { return (T)(object)GetComponent(typeof(T)); }

        public Component GetComponent(Type t)
        {
            foreach (Component c in components)
                if (!c.destroyed && t.IsInstanceOfType(c)) return c;
            return null;
        }

        public Component GetComponent(string type)
        {
            foreach (Component c in components)
                if (!c.destroyed && c.GetType().Name == type) return c;
            return null;
        }

        public T GetComponentInChildren<T>() { return transform.GetComponentInChildren<T>(); }
        public T[] GetComponentsInChildren<T>() { return transform.GetComponentsInChildren<T>(); }
        public T[] GetComponentsInChildren<T>(bool includeInactive) { return transform.GetComponentsInChildren<T>(includeInactive); }
        public T[] GetComponents<T>() { return transform.GetComponents<T>(); }

        public void SendMessage(string method) { SendMessage(method, null, SendMessageOptions.RequireReceiver); }
        public void SendMessage(string method, SendMessageOptions options) { SendMessage(method, null, options); }
        public void SendMessage(string method, object value) { SendMessage(method, value, SendMessageOptions.RequireReceiver); }

        public void SendMessage(string method, object value, SendMessageOptions options)
        {
            if (!activeInHierarchy) return;
            bool found = false;
            foreach (Component c in components.ToArray())
                if (c is MonoBehaviour && !c.destroyed)
                    found |= Engine.Call((MonoBehaviour)c, method, value, true);
            if (!found && options == SendMessageOptions.RequireReceiver)
                Debug.LogError("SendMessage " + method + " has no receiver on " + name);
        }

        /// <summary>
        /// This stub ignores options and treats every receiver as optional, so a missing receiver
        /// never logs anything. In Unity, RequireReceiver logs an error when no receiver exists.
        /// </summary>
        public void BroadcastMessage(string method, SendMessageOptions options)
        {
            foreach (Transform t in transform.AllBelow(false)) t.gameObject.SendMessage(method, null, SendMessageOptions.DontRequireReceiver);
        }

        public static GameObject Find(string path)
        {
            string[] parts = path.Trim('/').Split('/');
            foreach (GameObject g in Engine.Objects())
            {
                if (g.name != parts[parts.Length - 1] || !g.activeInHierarchy) continue;
                Transform t = g.transform;
                bool ok = true;
                for (int i = parts.Length - 2; i >= 0 && ok; i--)
                {
                    t = t.parent;
                    ok = t != null && t.name == parts[i];
                }
                if (ok) return g;
            }
            return null;
        }

        public static GameObject FindWithTag(string tag) { return FindGameObjectWithTag(tag); }

        public static GameObject FindGameObjectWithTag(string tag)
        {
            foreach (GameObject g in Engine.Objects())
                if (g.tag == tag && g.activeInHierarchy) return g;
            return null;
        }

        internal GameObject Clone(Transform parent)
        {
            Dictionary<object, object> map = new Dictionary<object, object>();
            GameObject copy = CloneInto(parent, map);
            foreach (object o in map.Values)
                if (o is Component && !(o is Transform))
                    for (Type t = o.GetType(); t != typeof(Component); t = t.BaseType)
                        foreach (System.Reflection.FieldInfo f in t.GetFields(System.Reflection.BindingFlags.Instance | System.Reflection.BindingFlags.Public | System.Reflection.BindingFlags.NonPublic | System.Reflection.BindingFlags.DeclaredOnly))
                        {
                            object v = f.GetValue(o), n;
                            if (v != null && map.TryGetValue(v, out n)) f.SetValue(o, n);
                        }
            foreach (object o in map.Values)
                if (o is Component && !(o is Transform)) Engine.Added((Component)o);
            return copy;
        }

        GameObject CloneInto(Transform parent, Dictionary<object, object> map)
        {
            GameObject copy = new GameObject(name);
            copy.tag = tag; copy.layer = layer; copy._active = _active;
            copy.transform.localPosition = transform.localPosition;
            copy.transform.localScale = transform.localScale;
            copy.transform.localEulerAngles = transform.localEulerAngles;
            copy.transform.SetParent(parent);
            map[this] = copy; map[transform] = copy.transform;
            foreach (Component c in components)
                if (!(c is Transform))
                {
                    // MemberwiseClone copies every field, private and unserialized ones too.
                    // Unity's Instantiate copies only serialized fields and leaves the rest as a
                    // freshly made instance has them.
                    Component n = (Component)c.MemberwiseCloneComponent();
                    n.Attach(copy);
                    copy.components.Add(n);
                    map[c] = n;
                }
            foreach (Transform child in transform.Children()) child.gameObject.CloneInto(copy.transform, map);
            return copy;
        }
    }

    public class Component : Object
    {
        GameObject _gameObject;

        internal void Attach(GameObject g) { _gameObject = g; }
        internal object MemberwiseCloneComponent() { Component c = (Component)MemberwiseClone(); c.ResetState(); return c; }
        internal virtual void ResetState() { }

        public GameObject gameObject { get { return _gameObject; } }
        public Transform transform { get { return _gameObject.transform; } }
        public override string name { get { return _gameObject.name; } set { _gameObject.name = value; } }
        public string tag { get { return _gameObject.tag; } set { _gameObject.tag = value; } }
        public Collider collider { get { return GetComponent<Collider>(); } }
        public bool CompareTag(string t) { return _gameObject.tag == t; }

        public T GetComponent<T>() { return _gameObject.GetComponent<T>(); }
        public Component GetComponent(Type t) { return _gameObject.GetComponent(t); }
        public Component GetComponent(string t) { return _gameObject.GetComponent(t); }
        public T GetComponentInChildren<T>() { return transform.GetComponentInChildren<T>(); }
        public T[] GetComponentsInChildren<T>() { return transform.GetComponentsInChildren<T>(); }
        public T[] GetComponentsInChildren<T>(bool includeInactive) { return transform.GetComponentsInChildren<T>(includeInactive); }
        public T[] GetComponents<T>() { return _gameObject.GetComponents<T>(); }
        public void SendMessage(string m) { _gameObject.SendMessage(m); }
        public void SendMessage(string m, object v) { _gameObject.SendMessage(m, v); }
        public void SendMessage(string m, SendMessageOptions o) { _gameObject.SendMessage(m, o); }
        public void SendMessage(string m, object v, SendMessageOptions o) { _gameObject.SendMessage(m, v, o); }
    }

    public class Behaviour : Component
    {
        bool _enabled = true;
        internal bool awoken, started;

        internal override void ResetState() { awoken = false; started = false; }

        public bool isActiveAndEnabled { get { return _enabled && gameObject.activeInHierarchy; } }

        public bool enabled
        {
            get { return _enabled; }
            set
            {
                if (_enabled == value) return;
                _enabled = value;
                Engine.EnabledChanged(this);
            }
        }
    }

    public class Transform : Component, IEnumerable
    {
        Transform _parent;
        readonly List<Transform> children = new List<Transform>();
        public Vector3 localPosition;
        public Vector3 localScale = Vector3.one;
        Vector3 euler;
        // Read back in 0..360, as the engine gives them.
        public Vector3 localEulerAngles { get { return euler; } set { euler = Quaternion.Euler(value).eulerAngles; } }

        public Transform parent { get { return _parent; } set { SetParent(value); } }
        public Transform root { get { return _parent == null ? this : _parent.root; } }
        public int childCount { get { return children.Count; } }
        public Transform GetChild(int i) { return children[i]; }
        internal List<Transform> Children() { return new List<Transform>(children); }
        public IEnumerator GetEnumerator() { return Children().GetEnumerator(); }

        public void SetParent(Transform p) { SetParent(p, true); }

        /// <summary>
        /// This stub ignores worldPositionStays and keeps the local position, scale and angles, so
        /// the world position moves with the new parent. In Unity, true adjusts the local values so
        /// the world pose stays the same.
        /// </summary>
        public void SetParent(Transform p, bool worldPositionStays)
        {
            if (_parent != null) _parent.children.Remove(this);
            _parent = p;
            if (p != null) p.children.Add(this);
        }

        public Quaternion localRotation
        {
            get { return Quaternion.Euler(localEulerAngles); }
            set { localEulerAngles = value.eulerAngles; }
        }

        public Quaternion rotation { get { return Quaternion.Euler(eulerAngles); } set { eulerAngles = value.eulerAngles; } }

        public Vector3 eulerAngles
        {
            // Angles are added axis by axis. This matches Unity's composed rotation only when both
            // rotations turn about the same single axis.
            get { return _parent == null ? localEulerAngles : _parent.eulerAngles + localEulerAngles; }
            set { localEulerAngles = _parent == null ? value : value - _parent.eulerAngles; }
        }

        public Vector3 lossyScale
        {
            get { return _parent == null ? localScale : Vector3.Scale(_parent.lossyScale, localScale); }
        }

        // World space ignores rotation: the 2D interface only stacks offsets and scales.
        public Vector3 position
        {
            get { return TransformPoint(Vector3.zero); }
            set { localPosition = _parent == null ? value : _parent.InverseTransformPoint(value); }
        }

        public Vector3 TransformPoint(Vector3 p)
        {
            Vector3 local = localPosition + Vector3.Scale(localScale, p);
            return _parent == null ? local : _parent.TransformPoint(local);
        }

        public Vector3 InverseTransformPoint(Vector3 p)
        {
            Vector3 inParent = _parent == null ? p : _parent.InverseTransformPoint(p);
            Vector3 d = inParent - localPosition;
            return new Vector3(Div(d.x, localScale.x), Div(d.y, localScale.y), Div(d.z, localScale.z));
        }

        static float Div(float a, float b) { return b == 0 ? 0 : a / b; }

        /// <summary>
        /// Returns the direction unchanged. Unity rotates it by the transform's rotation.
        /// </summary>
        public Vector3 TransformDirection(Vector3 d) { return d; }
        // A move in world units, turned into the parent's local units.
        public void Translate(Vector3 v) { position += v; }
        public void Translate(Vector2 v) { Translate((Vector3)v); }
        public void Translate(float x, float y, float z) { Translate(new Vector3(x, y, z)); }
        public void Rotate(Vector3 e) { localEulerAngles += e; }
        public void Rotate(float x, float y, float z) { localEulerAngles += new Vector3(x, y, z); }

        public Transform Find(string path)
        {
            Transform t = this;
            foreach (string part in path.Split('/'))
            {
                Transform next = null;
                foreach (Transform c in t.children) if (c.name == part && !c.destroyed) { next = c; break; }
                if (next == null) return null;
                t = next;
            }
            return t;
        }

        public Transform FindChild(string path) { return Find(path); }
        public bool IsChildOf(Transform p) { for (Transform t = this; t != null; t = t._parent) if (t == p) return true; return false; }

        internal IEnumerable<Transform> AllBelow(bool includeInactive)
        {
            if (destroyed || (!includeInactive && !gameObject.activeInHierarchy)) yield break;
            yield return this;
            foreach (Transform c in Children())
                foreach (Transform t in c.AllBelow(includeInactive)) yield return t;
        }

        public T GetComponentInChildren<T>()
        {
            T[] all = GetComponentsInChildren<T>();
            return all.Length > 0 ? all[0] : default(T);
        }

        public T[] GetComponentsInChildren<T>() { return GetComponentsInChildren<T>(false); }

        public T[] GetComponentsInChildren<T>(bool includeInactive)
        {
            List<T> list = new List<T>();
            foreach (Transform t in AllBelow(includeInactive))
                foreach (Component c in t.gameObject.components)
                    if (c is T && !c.destroyed) list.Add((T)(object)c);
            return list.ToArray();
        }

        public T[] GetComponents<T>()
        {
            List<T> list = new List<T>();
            foreach (Component c in gameObject.components) if (c is T && !c.destroyed) list.Add((T)(object)c);
            return list.ToArray();
        }
    }
}

// Stand-in for the Unity engine (the host program): the object model. Not Unity's code; only the
// members this project's scripts call, written from those calls.
using System;
using System.Collections.Generic;

namespace UnityEngine
{
    public class Object
    {
        string _name = "";
        internal bool destroyed;

        public virtual string name { get { return _name; } set { _name = value; } }

        public static implicit operator bool(Object o) { return !ReferenceEquals(o, null) && !o.destroyed; }

        public static bool operator ==(Object a, Object b)
        {
            bool an = ReferenceEquals(a, null) || a.destroyed, bn = ReferenceEquals(b, null) || b.destroyed;
            if (an || bn) return an && bn;
            return ReferenceEquals(a, b);
        }

        public static bool operator !=(Object a, Object b) { return !(a == b); }
        public override bool Equals(object o) { return this == (o as Object); }
        public override int GetHashCode() { return base.GetHashCode(); }
        public override string ToString() { return name; }

        public static void Destroy(Object o) { Destroy(o, 0f); }
        /// <summary>
        /// The delay is ignored: the object goes to Engine.Destroy at once, where Unity would wait
        /// delay seconds first.
        /// </summary>
        public static void Destroy(Object o, float delay) { if (o) Engine.Destroy(o); }
        public static void DestroyImmediate(Object o) { Destroy(o); }
        public static void DontDestroyOnLoad(Object o)
        {
            GameObject g = o as GameObject ?? (o as Component)?.gameObject;
            // Unity honours DontDestroyOnLoad only for root objects and warns otherwise. This stub
            // marks the root of whatever is passed, even a child.
            if (g != null) g.transform.root.gameObject.keep = true;
        }

        public static Object FindObjectOfType(Type t)
        {
            foreach (GameObject g in Engine.Objects())
                if (g.activeInHierarchy)
                    foreach (Component c in g.components)
                        if (t.IsInstanceOfType(c)) return c;
            return null;
        }

        public static T FindObjectOfType<T>() where T : Object { return FindObjectOfType(typeof(T)) as T; }

        public static Object[] FindObjectsOfType(Type t)
        {
            List<Object> list = new List<Object>();
            foreach (GameObject g in Engine.Objects())
                if (g.activeInHierarchy)
                    foreach (Component c in g.components)
                        if (t.IsInstanceOfType(c)) list.Add(c);
            return list.ToArray();
        }

        public static T Instantiate<T>(T original) where T : Object { return (T)Instantiate((Object)original); }

        public static Object Instantiate(Object original)
        {
            GameObject g = original as GameObject ?? (original as Component).gameObject;
            // The copy is placed under the original's parent. Unity's Instantiate without a parent
            // argument puts the copy at the scene root.
            GameObject copy = g.Clone(g.transform.parent);
            if (original is Component) return copy.GetComponent(original.GetType());
            return copy;
        }

        public static Object Instantiate(Object original, Vector3 position, Quaternion rotation)
        {
            Object o = Instantiate(original);
            GameObject g = o as GameObject ?? (o as Component).gameObject;
            // The rotation argument is ignored here; Unity also gives the copy this rotation.
            g.transform.position = position;
            return o;
        }
    }

    public class HideInInspector : Attribute { }
    public class SerializeField : Attribute { }
    public class RequireComponent : Attribute { public RequireComponent(Type t) { } }
    public class AddComponentMenu : Attribute { public AddComponentMenu(string s) { } }
    public class ExecuteInEditMode : Attribute { }
    public class HeaderAttribute : Attribute { public HeaderAttribute(string s) { } }
    public class RangeAttribute : Attribute { public RangeAttribute(float a, float b) { } }
    public class TooltipAttribute : Attribute { public TooltipAttribute(string s) { } }
    public class Font : Object { }
    public enum FontStyle { Normal, Bold, Italic, BoldAndItalic }
    public class Material : Object { }
    public class Texture : Object { public int width, height; }
    public class Texture2D : Texture { }
    public class Sprite : Object { }
}

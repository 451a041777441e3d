// The host's part of a scene: makes objects and components in code, as a Unity scene file would.
using System;
using System.Reflection;
using UnityEngine;

public static class Build
{
    /// <summary>A new object under parent (a root when null).</summary>
    public static GameObject Obj(string name, GameObject parent)
    {
        GameObject g = new GameObject(name);
        if (parent != null) g.transform.parent = parent.transform;
        return g;
    }

    /// <summary>Adds a component as the scene would hold it: tweens wait until the code enables them.</summary>
    public static T Add<T>(GameObject g) where T : Component
    {
        if (typeof(UITweener).IsAssignableFrom(typeof(T)) && g.GetComponent<UIRect>() == null) g.AddComponent<UIPanel>();
        T c = g.AddComponent<T>();
        UITweener tween = c as UITweener;
        if (tween != null) tween.enabled = false;
        return c;
    }

    /// <summary>A new object holding a T (and any further components named).</summary>
    public static T Make<T>(string name, GameObject parent, params Type[] more) where T : Component
    {
        GameObject g = Obj(name, parent);
        foreach (Type t in more) g.AddComponent(t);
        return Add<T>(g);
    }

    /// <summary>A tappable object: a sprite with a button and a box collider.</summary>
    public static T Button<T>(string name, GameObject parent) where T : Component
    {
        GameObject g = Obj(name, parent);
        g.AddComponent<UISprite>();
        g.AddComponent<UIButton>();
        g.AddComponent<BoxCollider>();
        return typeof(T) == typeof(UISprite) ? g.GetComponent<T>() : g.AddComponent<T>();
    }

    /// <summary>A button's onClick as the scene's UIButton names it: the receiver's method, run by a tap `<button> OnClick`.</summary>
    public static GameObject OnClick(Component button, EventDelegate.Callback receiver)
    {
        UIButton b = button.GetComponent<UIButton>() ?? button.gameObject.AddComponent<UIButton>();
        b.onClick.Add(new EventDelegate(receiver));
        return button.gameObject;
    }

    public static T[] Many<T>(string prefix, int count, GameObject parent) where T : Component
    {
        T[] list = new T[count];
        for (int i = 0; i < count; i++) list[i] = Make<T>(prefix + i, parent);
        return list;
    }

    public static UIPanel Hidden(UIPanel p) { p.alpha = 0f; return p; }

    /// <summary>Makes g a widget drawn over the screen: while shown it takes every tap beneath it (not what it holds).</summary>
    public static UISprite Cover(GameObject g, int depth)
    {
        UISprite s = g.AddComponent<UISprite>();
        s.depth = depth;
        (g.GetComponent<BoxCollider>() ?? g.AddComponent<BoxCollider>()).size = new Vector3(2000, 2000, 1);
        return s;
    }

    public static TextAsset Text(string name) { return Resources.Load(name) as TextAsset; }

    /// <summary>
    /// Fills every public field still empty on the game's own components: interface pieces get a
    /// child object named after the field, the game's own classes the scene's one instance.
    /// Panels made this way start hidden, as the code shows them itself.
    /// </summary>
    public static void FillAll()
    {
        foreach (GameObject g in Engine.Objects())
            foreach (Component c in g.GetComponents<Component>())
                if (c.GetType().Assembly != typeof(Build).Assembly && c.GetType().Assembly != typeof(GameObject).Assembly) Fill(c);
    }

    /// <summary>Fields ("Class.field") the scene leaves empty on purpose: the code fills them itself.</summary>
    public static readonly System.Collections.Generic.HashSet<string> Unfilled = new System.Collections.Generic.HashSet<string>();

    public static void Fill(Component c)
    {
        foreach (FieldInfo f in c.GetType().GetFields(BindingFlags.Instance | BindingFlags.Public))
        {
            if (Unfilled.Contains(c.GetType().Name + "." + f.Name)) continue;
            object v = f.GetValue(c);
            bool set = v is UnityEngine.Object ? (bool)(UnityEngine.Object)v : v != null;
            if (set) continue;
            Type t = f.FieldType;
            if (t == typeof(GameObject)) f.SetValue(c, Obj(f.Name, c.gameObject));
            else if (!typeof(Component).IsAssignableFrom(t)) continue;
            else if (t.Assembly == typeof(GameObject).Assembly)
            {
                if (t == typeof(Collider)) t = typeof(BoxCollider);
                if (t.IsAbstract) continue;
                Component made = Obj(f.Name, c.gameObject).AddComponent(t);
                if (made is UITweener) { made.gameObject.AddComponent<UIPanel>().alpha = 0f; ((UITweener)made).enabled = false; }
                if (made is UIPanel) ((UIPanel)made).alpha = 0f;
                // Sprites and buttons that the code names are the tappable kind.
                if (made is UISprite || made is UIButton) made.gameObject.AddComponent<BoxCollider>();
                f.SetValue(c, made);
            }
            else f.SetValue(c, Find(t));
        }
    }

    /// <summary>The scene's first component of type t, inactive objects too.</summary>
    public static Component Find(Type t)
    {
        foreach (GameObject g in Engine.Objects())
        {
            Component c = g.GetComponent(t);
            if (c != null) return c;
        }
        return null;
    }
}

// The host: starts the game at its first scene, runs frames and carries out typed lines.
using System;
using System.Collections.Generic;
using System.Globalization;
using System.Text;
using UnityEngine;

public static class Host
{
    /// <summary>A fresh start of the program; the saved keys are kept in prefsFile.</summary>
    public static void Start(string prefsFile)
    {
        Engine.Reset();
        PlayerPrefs.FilePath = prefsFile;
        Localization.Reload();
        Scenes.Register();
        Engine.LoadNow(0);
    }

    /// <summary>Carries out one typed line; false once the line asks to quit.</summary>
    public static bool Command(string line)
    {
        string[] words = line.Trim().Split(new[] { ' ' }, 3, StringSplitOptions.RemoveEmptyEntries);
        if (words.Length == 0) return true;
        switch (words[0])
        {
            case "quit": return false;
            case "wait": Wait(float.Parse(words[1], CultureInfo.InvariantCulture)); return true;
            case "show": Console.Write(Show()); return true;
            case "click": Click(Number(words[1]), Number(words[2])); return true;
            case "key": Key((KeyCode)Enum.Parse(typeof(KeyCode), words[1]), words.Length > 2 ? Number(words[2]) : 0f); return true;
            case "touch": Touch(line.Trim().Substring(6)); return true;
            case "device":
                words = line.Trim().Substring(7).Split(new[] { ' ' }, 3, StringSplitOptions.RemoveEmptyEntries);
                Console.WriteLine(Device(words[0], words[1], words.Length > 2 ? words[2] : null));
                return true;
        }
        if (words.Length < 2) { Console.WriteLine("? " + line); return true; }
        Console.WriteLine(Send(words[0], words[1], words.Length > 2 ? words[2] : null));
        return true;
    }

    public static void Wait(float seconds) { Engine.Run(seconds); }

    static float Number(string s) { return float.Parse(s, CultureInfo.InvariantCulture); }

    /// <summary>A press of the screen at a point (pixels from the bottom left) for one frame.</summary>
    public static void Click(float x, float y)
    {
        Input.PressMouse(0, new Vector3(x, y, 0));
        Engine.Frame();
        Input.ReleaseMouse(0);
    }

    /// <summary>
    /// Fingers on the screen for one frame, each "phase x y dx dy" (phase Began, Moved, Stationary,
    /// Ended; pixels from the bottom left; dx dy its movement since the last frame).
    /// </summary>
    public static void Touch(string fingers)
    {
        string[] w = fingers.Split(new[] { ' ' }, StringSplitOptions.RemoveEmptyEntries);
        Touch[] t = new Touch[w.Length / 5];
        for (int i = 0; i < t.Length; i++)
        {
            t[i].fingerId = i;
            t[i].phase = (TouchPhase)Enum.Parse(typeof(TouchPhase), w[5 * i]);
            t[i].position = new Vector2(Number(w[5 * i + 1]), Number(w[5 * i + 2]));
            t[i].deltaPosition = new Vector2(Number(w[5 * i + 3]), Number(w[5 * i + 4]));
            t[i].tapCount = 1;
        }
        Input.SetTouches(t);
        Engine.Frame();
        Input.SetTouches();
    }

    /// <summary>A key pressed for one frame (the device's back key is Escape).</summary>
    public static void Key(KeyCode key) { Key(key, 0f); }

    /// <summary>A key held down for the given seconds, or for one frame.</summary>
    public static void Key(KeyCode key, float seconds)
    {
        Input.PressKey(key);
        if (seconds > 0f) Wait(seconds); else Engine.Frame();
        Input.ReleaseKey(key);
    }

    /// <summary>The object by name, or by a path "Parent/Child" where names repeat; active ones first.</summary>
    public static GameObject Find(string path)
    {
        GameObject found = null;
        foreach (GameObject g in Engine.Objects())
            if (PathOf(g) == path || PathOf(g).EndsWith("/" + path))
            {
                if (g.activeInHierarchy) return g;
                if (found == null) found = g;
            }
        return found;
    }

    /// <summary>Sends a message as a tap on the object's button would: only what a finger can hit takes it.</summary>
    public static string Send(string target, string method, string argument)
    {
        GameObject g = Find(target);
        if (g == null) return "no object " + target;
        if (!g.activeInHierarchy) return target + " is not active";
        Collider c = g.GetComponent<Collider>();
        if (c == null || !c.enabled) return target + " does not take taps";
        if (!Visible(g)) return target + " is not visible";
        GameObject over = Over(g, c);
        if (over != null) return target + " lies under " + PathOf(over);
        g.SendMessage(method, argument, SendMessageOptions.DontRequireReceiver);
        return "ok";
    }

    /// <summary>The device's own call into the game (the native side's message, the app's pause): no finger, so no tap's checks.</summary>
    public static string Device(string target, string method, string argument)
    {
        GameObject g = Find(target);
        if (g == null) return "no object " + target;
        g.SendMessage(method, argument, SendMessageOptions.DontRequireReceiver);
        return "ok";
    }

    public static string PathOf(GameObject g)
    {
        string p = g.name;
        for (Transform t = g.transform.parent; t != null; t = t.parent) p = t.name + "/" + p;
        return p;
    }

    /// <summary>NGUI's tap goes to the deepest widget under the finger: a visible one drawn above g and covering it
    /// (a widget lies beneath what it holds).</summary>
    static GameObject Over(GameObject g, Collider c)
    {
        UIWidget w = g.GetComponent<UIWidget>();
        Bounds b = c.bounds;
        foreach (GameObject o in Engine.Objects())
        {
            Collider k = o.GetComponent<Collider>();
            UIWidget ow = o.GetComponent<UIWidget>();
            if (k != null && k.enabled && ow != null && ow.depth > (w != null ? w.depth : 0) && Visible(o)
                && k.bounds.Contains(b.min) && k.bounds.Contains(b.max) && !g.transform.IsChildOf(o.transform)) return o;
        }
        return null;
    }

    static bool Visible(GameObject g)
    {
        if (!g.activeInHierarchy) return false;
        for (Transform t = g.transform; t != null; t = t.parent)
            foreach (UIRect r in t.GetComponents<UIRect>())
                if (r.enabled && r.alpha <= 0f) return false;
        return true;
    }

    /// <summary>What is visible: panels, label texts and sprite names.</summary>
    public static string Show()
    {
        StringBuilder sb = new StringBuilder();
        sb.AppendLine("scene " + Application.loadedLevel + " " + Application.loadedLevelName);
        foreach (GameObject g in Engine.Objects())
        {
            if (!Visible(g)) continue;
            UIPanel p = g.GetComponent<UIPanel>();
            UILabel l = g.GetComponent<UILabel>();
            UISprite s = g.GetComponent<UISprite>();
            if (p != null) sb.AppendLine("panel " + PathOf(g));
            if (l != null && l.text.Length > 0) sb.AppendLine("label " + PathOf(g) + ": " + l.text);
            if (s != null && s.enabled && s.spriteName.Length > 0) sb.AppendLine("sprite " + PathOf(g) + ": " + s.spriteName + (g.transform.localEulerAngles.z != 0 ? " turned " + g.transform.localEulerAngles.z : ""));
        }
        return sb.ToString();
    }
}

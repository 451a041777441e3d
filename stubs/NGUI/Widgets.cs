// Stand-in for the NGUI interface library: a small working replacement for the members this
// project's scripts call. Widgets and panels keep their alpha, colour, text and sprite; nothing is drawn.
using System.Collections.Generic;
using UnityEngine;

public class UIRect : MonoBehaviour
{
    public virtual float alpha { get; set; }
}

public class UIWidget : UIRect
{
    public Color color = Color.white;
    public int width = 100, height = 100, depth;

    public override float alpha
    {
        get { return color.a; }
        set { color.a = value; }
    }

    /// <summary>True when the widget, its own panels and its objects are all visible.</summary>
    public bool isVisible
    {
        get
        {
            if (!isActiveAndEnabled || alpha <= 0f) return false;
            for (Transform t = transform.parent; t != null; t = t.parent)
            {
                UIRect r = t.GetComponent<UIRect>();
                if (r != null && r.enabled && r.alpha <= 0f) return false;
            }
            return true;
        }
    }

    public virtual void MakePixelPerfect() { }
}

public class UISprite : UIWidget
{
    public string spriteName = "";
    public float fillAmount = 1f;
}

public class UILabel : UIWidget
{
    string _text = "";
    public int fontSize = 30;
    public Font trueTypeFont;
    public FontStyle fontStyle;

    public string text
    {
        get { return _text; }
        set
        {
            _text = value ?? "";
            // Each line is one font size high; nothing wraps since nothing is drawn.
            height = fontSize * _text.Split('\n').Length;
        }
    }
}

public class UIPanel : UIRect
{
    float _alpha = 1f;
    public int depth;
    public Vector2 clipOffset;

    public override float alpha { get { return _alpha; } set { _alpha = Mathf.Clamp01(value); } }
}

public class UIButton : MonoBehaviour
{
    public string normalSprite, hoverSprite, pressedSprite, disabledSprite;
    public bool isEnabled = true;
    public Color defaultColor = Color.white;
    public List<EventDelegate> onClick = new List<EventDelegate>();

    /// <summary>The tap NGUI sends to the button's object runs the receivers the scene names.</summary>
    void OnClick() { if (isEnabled) EventDelegate.Execute(onClick); }
}

public class UIPlaySound : MonoBehaviour
{
    public AudioClip audioClip;
    public float volume = 1f, pitch = 1f;
}

public class UIAnchor : MonoBehaviour
{
    public GameObject container;
    public Vector2 relativeOffset;
    public Vector2 pixelOffset;
}

public class UIScrollBar : MonoBehaviour
{
    public float value, barSize = 1f, alpha = 1f;
    public List<EventDelegate> onChange = new List<EventDelegate>();
}

public class UIScrollView : MonoBehaviour
{
    /// <summary>Nothing is drawn, so there are no bounds to measure again.</summary>
    public void UpdateScrollbars() { }
}

public class EventDelegate
{
    public delegate void Callback();
    readonly Callback callback;
    public EventDelegate(Callback callback) { this.callback = callback; }
    public void Execute() { if (callback != null) callback(); }
    public static void Execute(List<EventDelegate> list) { foreach (EventDelegate d in list.ToArray()) d.Execute(); }
}

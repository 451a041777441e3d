// Stand-in for the NGUI interface library: tweens. Once enabled a tween moves its value from
// `from` to `to` over `duration` seconds of game time, then disables itself and calls onFinished.
using System.Collections.Generic;
using UnityEngine;

/// <summary>
/// Tweens here play once only, forward or back, with no loop or ping-pong style. They run on scaled
/// game time, unlike NGUI's tweens, which ignore the time scale by default.
/// </summary>
public abstract class UITweener : MonoBehaviour
{
    public float duration = 1f, delay;
    public List<EventDelegate> onFinished = new List<EventDelegate>();
    float factor, startAt = -1f;
    int direction = 1;

    public float tweenFactor { get { return factor; } set { factor = Mathf.Clamp01(value); Sample(factor); } }

    protected abstract void Sample(float f);

    void OnEnable() { startAt = -1f; }

    void Update()
    {
        if (startAt < 0f) startAt = Time.time + delay;
        if (Time.time < startAt) return;
        factor += (duration > 0f ? Time.deltaTime / duration : 1f) * direction;
        factor = Mathf.Clamp01(factor);
        Sample(factor);
        if ((direction > 0 && factor >= 1f) || (direction < 0 && factor <= 0f))
        {
            enabled = false;
            EventDelegate.Execute(onFinished);
        }
    }

    public void ResetToBeginning()
    {
        startAt = -1f;
        factor = direction > 0 ? 0f : 1f;
        Sample(factor);
    }

    public void PlayForward() { Play(true); }
    public void PlayReverse() { Play(false); }

    public void Play(bool forward)
    {
        direction = forward ? 1 : -1;
        enabled = true;
    }

    public void SetOnFinished(EventDelegate.Callback callback)
    {
        onFinished.Clear();
        onFinished.Add(new EventDelegate(callback));
    }
}

public class TweenAlpha : UITweener
{
    public float from = 1f, to = 1f;

    public float value
    {
        get { UIRect r = GetComponent<UIRect>(); return r != null ? r.alpha : 1f; }
        set { UIRect r = GetComponent<UIRect>(); if (r != null) r.alpha = value; }
    }

    public float alpha { get { return value; } set { this.value = value; } }

    protected override void Sample(float f) { value = Mathf.Lerp(from, to, f); }
}

public class TweenPosition : UITweener
{
    public Vector3 from, to;

    public Vector3 value { get { return transform.localPosition; } set { transform.localPosition = value; } }

    protected override void Sample(float f) { value = Vector3.Lerp(from, to, f); }
}

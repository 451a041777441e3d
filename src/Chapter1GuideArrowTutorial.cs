/*
 * Shows a guide arrow sprite only while the background's local x is at most 300, re-checking every
 * frame, until UnableArrow hides it for good by halting those checks.
 */
using UnityEngine;

public class Chapter1GuideArrowTutorial : MonoBehaviour
{
    #region 인스펙터에 들어갈 변수목록
    public Transform bg;
    public TweenAlpha ta;

    #endregion
    #region Private 변수 목록
    private bool isStop;
    private UISprite sprite;
    #endregion

    private void Start()
    {
        sprite = GetComponent<UISprite>();
        sprite.enabled = true;
    }

    public void UnableArrow()
    {
        isStop = true;
        sprite.enabled = false;
    }

    private void Update()
    {
        if (isStop)
        {
            return;
        }

        // At exactly 300 the arrow stays visible.
        if (bg.localPosition.x > 300f)
        {
            sprite.enabled = false;
        }
        else
        {
            sprite.enabled = true;
        }
    }
}

/*
 * A clickable start object: only in Chapter1Control state 219 does it open the current stage and
 * hide itself.
 */
using UnityEngine;

public class MiniGameTimingPart : MonoBehaviour
{
    public MiniGameTiming script;

    public void ClickObj()
    {
        if(Chapter1Control.instance.state == 219)
        {
            script.StartState();
            gameObject.SetActive(false);
        }
        else
            Debug.Log("특정 스테이트에서만 되도록 설정해놓음");
    }







}

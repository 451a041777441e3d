/*
 * Plays the map-move sound, then after half a second sends StartProcess to this object's
 * components, ignoring the case where none handles it.
 */
using UnityEngine;
using System.Collections;

public class ClickEvent : MonoBehaviour {

    public void MoveLabInChapter1()
    {
        EffectSoundManager.instance.PlaySound(EffectSound.moveMap);
        StartCoroutine(Delay());
    }

    IEnumerator Delay()
    {
        yield return new WaitForSeconds(0.5f);
        gameObject.SendMessage("StartProcess", SendMessageOptions.DontRequireReceiver);
    }
}

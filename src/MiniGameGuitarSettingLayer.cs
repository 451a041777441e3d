/*
 * Moves this object to layer 11 0.1 s after it starts.
 */
using UnityEngine;
using System.Collections;

public class MiniGameGuitarSettingLayer : MonoBehaviour {

    IEnumerator Start() {
        yield return new WaitForSeconds(0.1f);
        gameObject.layer = 11;
    }
}

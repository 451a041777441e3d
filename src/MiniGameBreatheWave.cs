/*
 * Moves one wave rightward by the game's current speed each frame. Once its x reaches nextValue it
 * asks the game to start another wave, and once it reaches finishValue it jumps back to its start
 * x and deactivates itself. Init must run before Process so the bounds and y are set.
 */
using UnityEngine;
using System.Collections;

public class MiniGameBreatheWave : MonoBehaviour {

    public MiniGameBreathe master;

    float speed;
    float initValue;
    float nextValue;
    float finishValue;
    float y;

    public void Init(float initV, float nextV, float finishV, float h) {
        initValue = initV;
        nextValue = nextV;
        finishValue = finishV;
        y = h;
    }

    public void Process() {
        StartCoroutine(Move());
    }

    IEnumerator Move() {
        while (transform.localPosition.x < nextValue) {
            transform.localPosition = new Vector2(transform.localPosition.x + master.ReturnSpeed(), y);
            yield return new WaitForEndOfFrame();
        }
        master.Next();

        while (transform.localPosition.x < finishValue) {
            transform.localPosition = new Vector2(transform.localPosition.x + master.ReturnSpeed(), y);
            yield return new WaitForEndOfFrame();
        }

        StopAllCoroutines();

        gameObject.transform.localPosition = new Vector2(initValue, y);
        gameObject.SetActive(false);
    }
}

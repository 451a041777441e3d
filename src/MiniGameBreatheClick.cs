/*
 * Sends each left mouse press to the hit zone as a breath, and each release resets the zone's
 * sprite.
 */
using UnityEngine;

public class MiniGameBreatheClick : MonoBehaviour {
    public MiniGameBreatheTiming master;
	void Update () {
	    if (Input.GetMouseButtonDown(0)) {
            //for touch device
            master.Breathe();
        }

        if (Input.GetMouseButtonUp(0)) {
            master.ResetSprite();
        }
	}
}

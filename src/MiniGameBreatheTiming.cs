using UnityEngine;

/// <summary>
/// Hit zone for a wave: b is true while a wave collider is inside. Leaving without a breath costs a
/// penalty. Only one breath counts per pass.
/// </summary>
public class MiniGameBreatheTiming : MonoBehaviour {

    public MiniGameBreathe master;
    public UISprite sprite;
    bool b;
    bool isBreathe;

    public void Breathe() {
        if (b && !isBreathe) {
            isBreathe = true;
            master.Breathe();
            sprite.spriteName = "MiniGameBreathe_TwinkleClicked";
        }
    }

    public void ResetSprite() {
        sprite.spriteName = "MiniGameBreathe_Twinkle";
    }

    void OnTriggerEnter(Collider col) {
        b = true;
    }

    /// <summary>
    /// Clearing isBreathe here lets the next wave be breathed again.
    /// </summary>
    void OnTriggerExit(Collider col) {
        if (b && !isBreathe) {
            master.Penalty();
            b = false;
        } else if (b && isBreathe) {
            b = false;
            isBreathe = false;
        }
    }
}

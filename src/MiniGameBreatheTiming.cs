using UnityEngine;

/// <summary>
/// Hit zone for a wave: isWaveIn is true while a wave collider is inside. Leaving without a breath
/// costs a penalty. Only one breath counts per pass.
/// </summary>
public class MiniGameBreatheTiming : MonoBehaviour {

    public MiniGameBreathe master;
    public UISprite sprite;
    bool isWaveIn;
    bool isBreathe;

    public void Breathe() {
        if (isWaveIn && !isBreathe) {
            isBreathe = true;
            master.Breathe();
            sprite.spriteName = "MiniGameBreathe_TwinkleClicked";
        }
    }

    public void ResetSprite() {
        sprite.spriteName = "MiniGameBreathe_Twinkle";
    }

    void OnTriggerEnter(Collider col) {
        isWaveIn = true;
    }

    /// <summary>
    /// Clearing isBreathe here lets the next wave be breathed again.
    /// </summary>
    void OnTriggerExit(Collider col) {
        if (isWaveIn && !isBreathe) {
            master.Penalty();
            isWaveIn = false;
        } else if (isWaveIn && isBreathe) {
            isWaveIn = false;
            isBreathe = false;
        }
    }
}

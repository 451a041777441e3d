/*
 * Keeps the game panel locked until ClickNasa has been called four times; before that, OpenPanel
 * does nothing. Once unlocked, it shows Game, starts the fade tween and hides an information
 * entry.
 */
using UnityEngine;
using DarkTonic.MasterAudio;
public class MiniGamePanel : MonoBehaviour {

    int count;
    bool isUnlocked;
    public TweenAlpha ta;
    public UIPanel Game;

    void Start() {
        isUnlocked = false;
        count = 0;
    }

    public void OpenPanel() {
        if (isUnlocked) {
            Game.alpha = 1;
            ta.enabled = true;
            GameManager.instance._informationManager.UnactiveInformation("4408");
            
        }
    }

    public void ClickNasa() {
        count++;
        // Once set, the unlock is never cleared, so later calls leave the panel unlocked.
        if (count == 4) {
            isUnlocked = true;
        }
    }
}

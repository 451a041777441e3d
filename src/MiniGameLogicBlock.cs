/*
 * One grid cell that cycles through three states on click: 0 white blank, 1 black blank and 2 X
 * mark, wrapping from 2 back to 0. Setting redraws the sprite and asks MiniGameLogic to recount.
 * ReturnCorrect treats the cell as right when index equals the answer's int value, and an X also
 * counts for a Blank answer.
 */
using UnityEngine;
using DarkTonic.MasterAudio;

public class MiniGameLogicBlock : MonoBehaviour {

    public MiniGameLogicBlockType answer;
    
    public MiniGameLogic script;

    UISprite sprite;

    int i;

    public int index;

    void Start() {
        index = 0;
        sprite = GetComponent<UISprite>();
    }

    public void Reset() {
        index = 0;
        Setting();
    }

    /// <summary>
    /// Reveals the answer: only Slash cells change, and they go to state 1.
    /// </summary>
    public void Correct() {
        if (sprite == null) {
            sprite = GetComponent<UISprite>();
        }

        if (answer == MiniGameLogicBlockType.Slash) {
            index = 1;
            Setting();
        }
    }

    public bool ReturnCorrect() {
        if ((int)answer == index) {
            return true;
        }
        else {
            if (answer == MiniGameLogicBlockType.Blank && index == 2) {
                return true;
            }
            else {
                return false;
            }
        }
    }

    public void Setting() {

        // Setting can run before Start, for example from Reset or Checking right after the clones
        // are made, so the sprite is fetched here if needed.
        if (sprite == null) {
            sprite = GetComponent<UISprite>();
        }

        // A click from state 2 makes 3, which wraps back to 0.
        if (index > 2) {
            index = 0;
        }

        switch (index) {
            case 0:
                sprite.spriteName = "MiniGameLogic_Blank";
                sprite.color = Color.white;
                break;
            case 1:
                sprite.spriteName = "MiniGameLogic_Blank";
                sprite.color = Color.black;
                break;
            case 2:
                sprite.spriteName = "MiniGameLogic_X";
                sprite.color = Color.white;
                break;
        }
        script.Check();
    }

    public void ClickObj() {
        index++;
        Setting();
        EffectSoundManager.instance.PlaySound(EffectSound.MiniGameSelectSound);
    }
}

/*
 * Drives one colour button for MiniGameSelect, whose slot comes from its object name. Each click
 * steps index from 0 to 4 and back to 0, redraws the sprite for that step and passes the new step
 * to the puzzle. Clicks are ignored once the puzzle reports it is solved.
 */
using UnityEngine;

public class MiniGameSelectBlock : MonoBehaviour {

    int i;
    int index;
    public MiniGameSelect script;
    UISprite sprite;

    void Awake()
    {
        i = int.Parse(gameObject.name);
        index = 0;
        sprite = gameObject.GetComponent<UISprite>();
        Init();
    }

    public void Init()
    {
        // Init does not report to the puzzle; MiniGameReset zeroes the matching game entry itself
        // at the same time.
        index = 0;
        ChangeBlockSprite();
    }

    public void ClickObj()
    {
        if (script.ReturnComplete())
        {
            return;
        }

        index++;
        if (index > 4)
        {
            index = 0;
        }

        ChangeBlockSprite();
        script.ClickBlock(i, index);
    }

    private void ChangeBlockSprite()
    {
        switch (index)
        {
            case 0:
                sprite.spriteName = "BlackButtonInMiniGame";
                break;
            case 1:
                sprite.spriteName = "WhiteButtonInMiniGame";
                break;
            case 2:
                sprite.spriteName = "GreenButtonInMiniGame";
                break;
            case 3:
                sprite.spriteName = "BlueButtonInMiniGame";
                break;
            case 4:
                sprite.spriteName = "RedButtonInMiniGame";
                break;
        }

    }

}

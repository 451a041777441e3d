/*
 * Models one rotatable cell for the rotate puzzles. index holds its rotation step, answer holds
 * the step that counts as right, and ReturnValue compares the two. Init picks a random start by
 * type: a blank stays at 0, a straight takes 0 or 1 turned 90 degrees per step, and a clamp takes
 * 0 to 3 turned -90 degrees per step; sprites are chosen by isRotateB. ClickObj advances the step
 * and reports it to a MiniGameRotateB through ClickBlock.
 */
using UnityEngine;

public class MiniGameRotateBlock : MonoBehaviour {

    int index;
    public RotateMiniGameBlockType type;
    public int i;
    public int answer;

    public bool isRotateB;
    public MiniGameRotateB script;
    UISprite sprite;

    void Awake()
    {
        index = 0;
        sprite = gameObject.GetComponent<UISprite>();
        // Awake runs Init with whatever type is serialized. Setting later overwrites type and
        // answer, and MiniGameReset calls Init again.
        Init();
    }

    public void Init()
    {
        if (type == RotateMiniGameBlockType.Blank)
        {
            index = 0;
            if (isRotateB)
            {
                sprite.spriteName = "RotateBBlank";
            }
            else
            {
                sprite.spriteName = "RotateGameBlank";
            }
        }
        else if (type == RotateMiniGameBlockType.Straight)
        {
            index = Random.Range(0, 2);
            if (isRotateB)
            {
                sprite.spriteName = "RotateBStraight";
            }
            else
            {
                sprite.spriteName = "RotateGameStraight";
            }
            sprite.transform.localEulerAngles = new Vector3(0, 0, 90 * index);
            // With isRotateB, cells "01" (row 0, column 1) and "84" (row 8, column 4) are forced
            // to answer 0 and index 0 with a fixed sprite, so they always count as right.
            if (gameObject.name == "01" || gameObject.name == "84")
            {
                if (isRotateB)
                {
                    answer = 0;
                    index = 0;
                    sprite.spriteName = "RotateBStraightFix";
                    sprite.transform.localEulerAngles = Vector3.zero;
                }
            }
        }
        else
        {
            index = Random.Range(0, 4);
            if (isRotateB)
            {
                sprite.spriteName = "RotateBClamp";
            }
            else
            {
                sprite.spriteName = "RotateGameClamp";
            }
            sprite.transform.localEulerAngles = new Vector3(0, 0, -90 * index);
        }
    }

    public void ClickObj()
    {
        if (script.ReturnComplete())
        {
            return;
        }

        if (type == RotateMiniGameBlockType.Blank)
        {
            index = 0;
        }
        else if (type == RotateMiniGameBlockType.Straight)
        {
            if (isRotateB)
            {
                // The two fixed cells skip rotation here and keep step 0; the check below only
                // refreshes their sprite and angle.
                if (gameObject.name != "84" && gameObject.name != "01")
                {
                    index++;
                    if (index > 1)
                    {
                        index = 0;
                    }
                    sprite.transform.localEulerAngles = new Vector3(0, 0, 90 * index);
                }
            }
            else
            {
                index++;
                if (index > 1)
                {
                    index = 0;
                }
                sprite.transform.localEulerAngles = new Vector3(0, 0, 90 * index);
            }                
            if (gameObject.name == "01" || gameObject.name == "84")
            {
                if (isRotateB)
                {
                    sprite.spriteName = "RotateBStraightFix";
                    sprite.transform.localEulerAngles = Vector3.zero;
                }
            }
        }
        else
        {
            index++;
            if (index > 3)
            {
                index = 0;
            }
            sprite.transform.localEulerAngles = new Vector3(0, 0, -90 * index);
        }
        // The block reports even when the step did not change, as for blank and fixed cells, so
        // the completion check still runs on every click.
        script.ClickBlock(i, index);
        EffectSoundManager.instance.PlaySound(EffectSound.MiniGameRotate);
    }

    public bool ReturnValue()
    {

        if (answer == index)
        {
            return true;
        }
        return false;
    }
}

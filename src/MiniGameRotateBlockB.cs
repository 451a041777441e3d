/*
 * Models a rotatable cell for MiniGameRotateB that keeps its rotation step in index and compares
 * it with answer in ReturnValue. Init picks a random start by type: a blank stays at 0, a straight
 * takes 0 or 1 shown at 90 degrees per step, and a clamp takes 0 to 3 at -90 degrees per step.
 * ClickObj returns early once the puzzle reports completion. Otherwise it advances the step with
 * wraparound and passes it to the puzzle's ClickBlock.
 */
using UnityEngine;

public class MiniGameRotateBlockB : MonoBehaviour {

    int index;
    public RotateMiniGameBlockType type;
    public int i;
    public int answer;
    public MiniGameRotateB script;
    UISprite sprite;

    void Awake()
    {
        index = 0;
        sprite = gameObject.GetComponent<UISprite>();
        Init();
    }

    public void Init()
    {
        if (type == RotateMiniGameBlockType.Blank)
        {
            index = 0;
            sprite.spriteName = "RotateBBlank";
        }
        else if (type == RotateMiniGameBlockType.Straight)
        {
            index = Random.Range(0, 2);
            sprite.spriteName = "RotateBStraight";
            sprite.transform.localEulerAngles = new Vector3(0, 0, 90 * index);
            // "84" is a fixed straight forced to answer 0 and index 0, so it always counts as
            // correct.
            if (gameObject.name == "84")
            {
                answer = 0;
                index = 0;
                sprite.spriteName = "RotateBStraightFix";
                sprite.transform.localEulerAngles = Vector3.zero;
            }
        }
        else
        {
            index = Random.Range(0, 4);
            sprite.spriteName = "RotateBClamp";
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
            // "84" never rotates; it is right from its start.
            if (gameObject.name != "84")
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
            // Four steps wrap, with 3 going back to 0, so a clamp needs at most three clicks from
            // any start to reach its answer.
            index++;
            if (index > 3)
            {
                index = 0;
            }
            sprite.transform.localEulerAngles = new Vector3(0, 0, -90 * index);
        }
        // Blank cells and "84" still report, so every click reruns the puzzle's completion check.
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

using UnityEngine;

/// <summary>
/// B-board piece in which only "84" is a fixed straight.
/// </summary>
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
            // The sprite is fixed but answer and index are left alone, so this piece still needs
            // its random index to equal the JSON answer.
            if (gameObject.name == "84")
            {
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
            // "84" never rotates, so its match is settled by the random start.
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
            index++;
            if (index > 3)
            {
                index = 0;
            }
            sprite.transform.localEulerAngles = new Vector3(0, 0, -90 * index);
        }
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

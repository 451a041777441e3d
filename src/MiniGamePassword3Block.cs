/*
 * Each block is one digit of the code. It starts at 0 and steps 0 to 9 per click, wrapping 9 to 0.
 * Every change sends the new digit to MiniGamePassword3 under the slot parsed from the object's
 * name.
 */
using UnityEngine;

public class MiniGamePassword3Block : MonoBehaviour {

    private UISprite sprite;
    private int index;
    public MiniGamePassword3 script;
    private int name;
    public UILabel label;

    void Start()
    {
        name = int.Parse(gameObject.name);
        sprite = GetComponent<UISprite>();
        index = 0;
        label.text = index.ToString();
        Decide();
    }

    public void Up()
    {
        if (script.isCompleted)
        {
            return;
        }

        index++;
        if (index > 9)
        {
            index = 0;
        }
        label.text = index.ToString();
        Decide();
        EffectSoundManager.instance.PlaySound(EffectSound.MiniGameBtnClick);
    }

    private void Decide()
    {
        script.Unlocking(name, index);
    }
}

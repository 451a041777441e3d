/*
 * Each block shows one of five sprites named "0" to "4", starting at random, and each click steps
 * it forward, wrapping 4 to 0. After every change it tells MiniGamePassword2 whether the shown
 * index equals its type.
 */
using UnityEngine;

public class MiniGamePassword2Block : MonoBehaviour {

    private UISprite sprite;
    private int index;
    public MiniGamePassword2 script;
    public MiniGamePassword2BlockType type;
    private int name;

    void Start()
    {
        // The object's name must parse to 0 to 5, the slot it fills in the puzzle's answer array.
        name = int.Parse(gameObject.name);
        sprite = GetComponent<UISprite>();
        index = Random.Range(0, 5);
        sprite.spriteName = index.ToString();
        Decide();
    }

    public void Up()
    {
        if (script.isCompleted)
        {
            return;
        }

        index++;
        if (index > 4)
        {
            index = 0;
        }
        sprite.spriteName = index.ToString();
        Decide();
        EffectSoundManager.instance.PlaySound(EffectSound.MiniGamePasswordBlockClick);
    }

    private void Decide()
    {
        if ((int)type == index)
        {
            script.Unlocking(name, true);
        }
        else
        {
            script.Unlocking(name, false);
        }
    }
}

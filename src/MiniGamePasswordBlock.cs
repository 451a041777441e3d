/*
 * A digit block for MiniGamePassword. It starts on a random 0 to 9, steps by one per click with 9
 * wrapping to 0, and after each change reports whether the digit equals its type as an int.
 */
using UnityEngine;

public class MiniGamePasswordBlock : MonoBehaviour {

    public UILabel label;
    private int index;
    public MiniGamePassword script;
    public MiniGamePasswordBlockType type;
    private int name;

    void Start()
    {
        name = int.Parse(gameObject.name);
        // Random.Range with ints excludes the upper bound, so 10 gives 0 to 9.
        index = Random.Range(0, 10);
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

/*
 * Each block's GameObject name must be an integer, which becomes its index. A click selects the
 * block, deselects it if it is already selected, or swaps it with the selected block.
 */
using UnityEngine;

public class MiniGameToyBlock : MonoBehaviour
{
    public MiniGameToy script;
    int index;
    public int answer;

    void Start()
    {
        // int.Parse throws if the name is not a number.
        index = int.Parse(gameObject.name);
    }

    public int ReturnIndex()
    {
        return index;
    }


    public void ClickObj()
    {
        if(script.isSelect == true)
        {
            if(script.ReturnPrevValue() == index)
            {
                script.Reset();
                EffectSoundManager.instance.PlaySound(EffectSound.MiniGameSelectSound);
            }
            else
            {
                script.Swap(index);
                EffectSoundManager.instance.PlaySound(EffectSound.MiniGameSwap);
            }
        }
        else
        {
            script.Select(index);
            EffectSoundManager.instance.PlaySound(EffectSound.MiniGameSelectSound);
        }
    }

}

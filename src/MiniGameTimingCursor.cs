/*
 * Marks one cursor as active by turning it white. Cursors whose object name lacks "0" start gray,
 * and MiniGameTimingHp ignores them.
 */
using UnityEngine;

public class MiniGameTimingCursor : MonoBehaviour
{
    UISprite sprite;
    bool isActive;
    
    void Start()
    {
        sprite = GetComponent<UISprite>();
        isActive = false;
        if(!gameObject.name.Contains("0"))
        {
            sprite.color = Color.gray;
        }

    }

    public void ActiveObj()
    {
        isActive = true;
        sprite.color = Color.white;
    }

}

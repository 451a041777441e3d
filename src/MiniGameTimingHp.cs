/*
 * One target block in the timing game. Its hp is one more than the integer value of its type, and
 * cursor triggers tell MiniGameTiming whether a click would land.
 */
using UnityEngine;

public class MiniGameTimingHp : MonoBehaviour
{
    public MiniGameTimingHpType type;
    public MiniGameTiming script;
    public MiniGameTimingManager manager;
    public MiniGameTimingCursorManager cursorManager;
    UISprite sprite;
    int hp;

    public GameObject go;
    string name;    
    // Use this for initialization
    void Start()
    {
        hp = (int)type + 1;
        sprite = GetComponent<UISprite>();
        ColorSelect();
    }
    
    public bool ReturnDamage()
    {
        if(hp > 0)
            return true;
        else    
            return false;
    }

    /// <summary>
    /// Each hit also lowers the manager's stage total and advances to the next cursor. At zero, the
    /// block and its current cursor are hidden first.
    /// </summary>
    public void Damage()
    {        
        hp--;
        manager.Damage();
        if(hp == 0)
        {
            gameObject.SetActive(false);
            cursorManager.Clear();
        }
        cursorManager.NextCursor();
        ColorSelect();

    }

    /// <summary>
    /// The sprite shows remaining hp; 0, or anything above 3, uses the plain white button sprite.
    /// </summary>
    void ColorSelect()
    {
        if(hp == 1)
            sprite.spriteName = "MiniGameTiming_Hp1Block";
        else if(hp == 2)
            sprite.spriteName = "MiniGameTiming_Hp2Block";
        else if(hp == 3)
            sprite.spriteName = "MiniGameTiming_Hp3Block";
        else
            sprite.spriteName = "WhiteButtonInMiniGame";
    }

    void OnTriggerEnter(Collider col)
    {
        if(col == null) { return; }
        go = col.gameObject;
        // Only the white, active cursor counts, and only while this block still has hp.
        if(col.gameObject.GetComponent<UISprite>().color == Color.white && col.gameObject.name.Contains("Cursor") && hp > 0)
        {
            script.NoticeInside(this, true);
        }
    }

    void OnTriggerExit(Collider col)
    {
        if(col.gameObject.GetComponent<UISprite>().color == Color.white && col.gameObject.name.Contains("Cursor"))
        {
            script.NoticeInside(this, false);
        }
    }




    
}

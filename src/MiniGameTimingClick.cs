/*
 * Forwards every left mouse press, anywhere on screen, to MiniGameTiming.Damage.
 */
using UnityEngine;

public class MiniGameTimingClick : MonoBehaviour
{
    public MiniGameTiming master;

    void Update()
    {
        if(Input.GetMouseButtonDown(0))
        {
            master.Damage();
        }
    }
}

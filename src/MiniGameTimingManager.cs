/*
 * Counts the hits a stage needs in hp; once it reaches zero, it waits one second and asks
 * MiniGameTiming for the next stage.
 */
using UnityEngine;
using System.Collections;

public class MiniGameTimingManager : MonoBehaviour
{
    public MiniGameTiming script;

    public int hp;
    // Use this for initialization
    void Start()
    {

    }

    public void Damage()
    {
        hp--;

        if(hp <= 0)
        {
            StartCoroutine(ClearProcess());
        }

    }

    IEnumerator ClearProcess()
    {
        yield return new WaitForSeconds(1.0f);
        script.NextState();

    }

}

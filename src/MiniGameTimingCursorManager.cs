/*
 * Slides the cursor strip right at the game's current speed, wrapping back to its start x at y 110
 * once past limit, and passes activity from one cursor to the next.
 */
using UnityEngine;

public class MiniGameTimingCursorManager : MonoBehaviour
{
    public MiniGameTiming script;
    public MiniGameTimingCursor[] cursor;
    int cursorIndex;
    float startPos;
    public float limit;
    // Use this for initialization
    void Start()
    {
        cursorIndex = cursor.Length;
        startPos = this.transform.localPosition.x;
        cursorIndex = 0;
    }

    public void NextCursor()
    {
        // Stops at the last cursor, which then stays in place through further hits.
        if(cursorIndex + 1 == cursor.Length) { return; }
        
        cursor[cursorIndex].gameObject.SetActive(false);
        cursorIndex++;
        cursor[cursorIndex].ActiveObj();
    }

    public void Clear()
    {
        cursor[cursorIndex].gameObject.SetActive(false);
    }

    void Update()
    {
        if(script.isGameOver) { return; }
        if(script.isClear) { return; }

        transform.Translate(Vector3.right * Time.deltaTime * script.speed);

        if(this.transform.localPosition.x > this.limit)
        {
            this.transform.localPosition = new Vector3(this.startPos, 110, 0);
        }
    }
}

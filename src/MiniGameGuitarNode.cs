    /*
     * Holds one pooled note. SetData moves it back to the top, stores its note index, clip index
     * and target tick, and makes it visible, which marks it active for the game loop. Stop and
     * Clear hide it and return it to height. Its position is normally set from outside through
     * SetPosition.
     */
    using UnityEngine;
    using System.Collections;

public class MiniGameGuitarNode : MonoBehaviour {

    public int level;
    float speed; // set in start();
    float height; // set in start();
    int code;

    public MiniGameGuitarBtn collider;
    public MiniGameGuitar master;

    public int frame;

    void Start() {
        height = 630;
        speed = 5f;
    }

    public void SetData(int i, int gCode, int f) {
        Init();
        level = i;
        code = gCode;
        frame = f;
        gameObject.GetComponent<UISprite>().alpha = 1f;
    }

    public int GetLevel() {
        return level;
    }

    public int ReturnCode() {
        return code;
    }

    void Init() {
        transform.localPosition = new Vector2(0, height);
        gameObject.GetComponent<UISprite>().alpha = 0f;
    }

    public void Clear() {
        StopAllCoroutines();
        Init();
    }

    public void Stop() {
        Init();
    }

    public void SetPosition(float y) {
        transform.localPosition = new Vector2(0, y);
    }

    IEnumerator Play() {
        transform.localPosition = new Vector2(0, height);
        while (transform.localPosition.y > -800f) {
            // Uses the same fall as the game's move loop: speed units per tick after tick 30 *
            // level.
            transform.localPosition = new Vector2(0, height - speed * (master.count - level*30));
            yield return new WaitForEndOfFrame();
        }
        Clear();
    }
}

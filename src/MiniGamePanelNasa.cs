/*
 * Each click reports to MiniGamePanel once, then hides this object so it cannot be clicked again.
 */
using UnityEngine;

public class MiniGamePanelNasa : MonoBehaviour {

    public MiniGamePanel script;

    public void ClickNasa() {
        script.ClickNasa();
        gameObject.SetActive(false);
    }
}

/*
 * Calls the linked lane button's ClickBtn on every left mouse press, wherever the click lands.
 */
using UnityEngine;

public class MiniGameGuitarClick : MonoBehaviour {
    public MiniGameGuitarBtn master;
	void Update () {
	    if (Input.GetMouseButtonDown(0)) {
            master.ClickBtn();
        }
	}
}

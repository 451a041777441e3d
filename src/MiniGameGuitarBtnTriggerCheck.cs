/*
 * Turns a left mouse press into a lane button press. It casts a ray from cam through the pointer,
 * up to 1000 units, against the NodeBtn layer only, and calls ClickBtn on the lane whose collider
 * name matches one of the four button names. A hit on any other name, or no hit, does nothing.
 */
using UnityEngine;

public class MiniGameGuitarBtnTriggerCheck : MonoBehaviour {

    public Camera cam;

    public MiniGameGuitarBtn green;
    public MiniGameGuitarBtn red;
    public MiniGameGuitarBtn yellow;
    public MiniGameGuitarBtn blue;

    void Update() {
        if (Input.GetMouseButtonDown(0)) {
            RaycastHit hit = new RaycastHit();
            Ray ray = cam.ScreenPointToRay(Input.mousePosition);

            int layerMask = 1 << LayerMask.NameToLayer("NodeBtn");

            if (Physics.Raycast(ray, out hit, 1000f, layerMask) && hit.collider != null) {
                print("hit not null " + hit.collider.name);
                switch (hit.collider.name) {
                    case "GNodeBtn":
                        green.ClickBtn();
                        break;
                    case "RNodeBtn":
                        red.ClickBtn();
                        break;
                    case "YNodeBtn":
                        yellow.ClickBtn();
                        break;
                    case "BNodeBtn":
                        blue.ClickBtn();
                        break;
                }
            }
        }
    }
}

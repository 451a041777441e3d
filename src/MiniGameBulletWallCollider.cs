/*
 * While isHide is true, a Player-tagged object entering this trigger sets isStop on the mini game
 * and leaving clears it; with isHide false, the trigger is ignored.
 */
using UnityEngine;

public class MiniGameBulletWallCollider : MonoBehaviour {
    public MiniGameBullet manager;

    public bool isHide;

    void OnTriggerEnter(Collider other) {

        if (other.transform.tag == "Player" && isHide) {
            manager.isStop = true;
        }
    }

    void OnTriggerExit(Collider other) {

        if (other.transform.tag == "Player" && isHide) {
            manager.isStop = false;
        }
    }
}

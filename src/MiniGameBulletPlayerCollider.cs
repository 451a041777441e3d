/*
 * One instance sits on each side of the player. Touching a Wall-tagged trigger sets that side's
 * stop flag on BulletPlayerScript, and leaving clears it. Because OnTriggerStay repeats the enter
 * logic, a flag that something else resets (as WallProcess does when it swaps walls) is set again
 * while the wall still overlaps.
 */
using UnityEngine;
using DarkTonic.MasterAudio;

public class MiniGameBulletPlayerCollider : MonoBehaviour {

    public PlayerColliderType type;

    public BulletPlayerScript manager;

    void OnTriggerEnter(Collider other) {
        if (other.transform.tag == "Wall") {
            if (type == PlayerColliderType.Bottom) {
                manager.isDownStop = true;
            }
            else if (type == PlayerColliderType.Top) {
                manager.isUpStop = true;
            }
            else if (type == PlayerColliderType.Left) {
                manager.isLeftStop = true;
            }
            else if (type == PlayerColliderType.Right) {
                manager.isRightStop = true;
            }
        }
    }

    /// <summary>
    /// Only a wall tag clears the flag; a wall still touching the same side sets it again in
    /// OnTriggerStay.
    /// </summary>
    void OnTriggerExit(Collider other) {
        if (other.transform.tag == "Wall") {
            if (type == PlayerColliderType.Bottom) {
                manager.isDownStop = false;
            }
            else if (type == PlayerColliderType.Top) {
                manager.isUpStop = false;
            }
            else if (type == PlayerColliderType.Left) {
                manager.isLeftStop = false;
            }
            else if (type == PlayerColliderType.Right) {
                manager.isRightStop = false;
            }
        }
    }

    /// <summary>
    /// Reruns the enter logic on each physics step, restoring any flag that WallProcess reset while
    /// a wall still touches this side.
    /// </summary>
    void OnTriggerStay(Collider other) {
        OnTriggerEnter(other);
    }
}

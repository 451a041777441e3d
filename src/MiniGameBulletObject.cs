/*
 * Moves the bullet along its local down axis at one unit per second. When it enters a Wall- or
 * Player-tagged trigger, it deactivates and resets to its parent's origin, so the launcher can
 * activate it again later. A Player hit also reports damage to the mini game.
 */
using UnityEngine;

public class MiniGameBulletObject : MonoBehaviour {

    private Rigidbody body;

    private float speed = 1f;

    private bool isMoving;
    
    public MiniGameBullet script;

	// Use this for initialization
	void Start () {
        isMoving = true;
        body = GetComponent<Rigidbody>();
	}
	
	// Update is called once per frame
	void Update () {

        if (!isMoving) {
            return;
        }

        gameObject.transform.Translate(Vector3.up * -speed * Time.deltaTime);
    }

    void OnTriggerEnter(Collider co) {
        if (co.tag=="Wall") {
            isMoving = false;
            gameObject.SetActive(false);
            // Resetting after SetActive(false) still works on an inactive object, so the next
            // activation starts from the launcher's origin.
            gameObject.transform.localPosition = Vector2.zero;
            isMoving = true;
        }
        else if (co.tag=="Player") {
            isMoving = false;
            gameObject.SetActive(false);
            gameObject.transform.localPosition = Vector2.zero;
            isMoving = true;
            script.Damaged();
            print("Damage");
        }
    }
}

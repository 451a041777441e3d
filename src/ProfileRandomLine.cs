using UnityEngine;

public class ProfileRandomLine : MonoBehaviour {
	// Use this for initialization
	void Start () {
		// Int Range excludes the top, so this picks Line1, Line2 or Line3.
		int i = Random.Range(1,4);
		GetComponent<UISprite>().spriteName = "Line"+i;
	}
}

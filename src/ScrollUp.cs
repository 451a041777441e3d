/*
 * Scrolls this object upward in a coroutine, one step at a time, until y reaches 11500. It then
 * waits one second and loads the Title scene. Press and release change the step size and the
 * interval between steps.
 */
using UnityEngine;
using System.Collections;

public class ScrollUp : MonoBehaviour {
	private float y = 0;
	private float add = 0;
	private float time;

	private Transform t;

	// Use this for initialization
	void Start () {
		time = 0.05f;
		add = 5f;
		y = 0;
		t = GetComponent<Transform> ();
		StartCoroutine (Up ());
	}

	/// <summary>
	/// At the starting rate of 5 units every 0.05 s, about 100 units a second, the climb takes
	/// roughly 115 s plus frame time.
	/// </summary>
	IEnumerator Up() {
		while (t.localPosition.y < 11500f) {
			y += add;
			t.localPosition = new Vector2 (0, y);
			yield return new WaitForSeconds (time);
		}
		yield return new WaitForSeconds (1f);
		GoTitle ();
	}

	public void OnPress() {
		time = 0.01f;
		add = 10f;
	}

	/// <summary>
	/// Release sets 5 units every 0.025 s, twice the starting speed.
	/// </summary>
	public void OnRelease() {
		time = 0.025f;
		add = 5f;
	}

	public void GoTitle() {
		GlobalMethod.instance.MoveScene ("Title");
	}
}

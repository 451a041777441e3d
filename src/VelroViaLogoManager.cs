/*
 * Waits three seconds, then loads the scene that follows the current one in build order.
 */
using UnityEngine;
using System.Collections;

public class VelroViaLogoManager : MonoBehaviour {
	// Use this for initialization
	IEnumerator Start () {
		yield return new WaitForSeconds(3.0f);

		Application.LoadLevel(Application.loadedLevel+1);
	}
}

/*
 * Show makes the attached sprite fully opaque, then transparent again 0.2 seconds later.
 */
using UnityEngine;
using System.Collections;

public class MiniGameBulletLine : MonoBehaviour {

    private UISprite sprite;
	// Use this for initialization
	void Start () {
        sprite = GetComponent<UISprite>();
	}
	
	public void Show() {
        StartCoroutine(ShowLine());
    }

    IEnumerator ShowLine() {
        sprite.alpha = 1;
        yield return new WaitForSeconds(0.2f);
        sprite.alpha = 0;
    }
}

/*
 * Each frame, shows or hides an inventory scroll arrow by setting its sprite alpha from the x
 * position of Transform t, using the rule that matches the object's name, Right or Left.
 */
using UnityEngine;

public class InventoryArrowControl : MonoBehaviour {
	private string name;
	public Transform t;
	private UISprite sprite;

	void Start()
    {
		name = gameObject.name;
		sprite = GetComponent<UISprite>();
	}

	void Update()
    {
		if (this.name == "Right")
        {
			// For example, an x of 320 hides the Right arrow and 300 shows it. Objects with any
			// other name keep their alpha.
			if (t.localPosition.x > 310)
            {
				sprite.alpha = 0.0f;
			}
            else
            {
				sprite.alpha = 1.0f;
			}
		}
        else if (this.name == "Left")
        {
			if (t.localPosition.x < -345)
            {
				sprite.alpha = 0.0f;
			}
            else
            {
				sprite.alpha = 1.0f;
			}
		}
	}
}

/*
 * Drives a scrolling social-feed screen. Start places each part at a fixed y offset and applies it
 * again after 0.1 s, and Update watches the scroll bar. Scrolling past 0.8 moves every part to its
 * changedYValue and shows the new post and its alarm. Scrolling back below 0.2 after that ends the
 * sequence and shows the home button. MoveTopBar jumps to the top only once, after the new post
 * appears.
 */
using UnityEngine;
using System.Collections;

public class SNSControl : MonoBehaviour {
	public GameObject[] Parts;
	float[] yValue;
	float[] changedYValue;

	bool isFinished;
	bool canMoveTop;
	bool newPostShown;

	public UIScrollBar scrollBar;

	public GameObject NewPosting;
	public GameObject NewPostingAlarm;
	public GameObject homeBtn;

	// Use this for initialization
	void Start () {
		yValue = new float[Parts.Length];
		changedYValue = new float[Parts.Length];

		// Offsets are written for indexes 0 to 5, so Parts needs at least six entries.
		yValue [0] = 0;
		yValue [1] = 0f;
		yValue [2] = -1526f;
		yValue [3] = -2000f;
		yValue [4] = -4870f;
		yValue [5] = -7865;

		changedYValue [1] = -2322f;
		changedYValue [2] = -3847f;
		changedYValue [3] = -4315f;
		changedYValue [4] = -7184f;
		changedYValue [5] = -10182f;

		for (int i = 0; i < Parts.Length; i++) 
		{
			Parts[i].transform.localPosition = new Vector2(0,yValue[i]);
		}

		canMoveTop 	= false;
		isFinished 		= false;
		newPostShown = false;
		StartCoroutine (ReapplyLayout());
	}

	IEnumerator ReapplyLayout()
	{
		yield return new WaitForSeconds(0.1f);
		
		for (int i = 0; i < Parts.Length; i++) 
		{
			Parts[i].transform.localPosition = new Vector2(0,yValue[i]);
		}
	}

	public void Prev()
	{
		GlobalMethod.instance.DataInit();
		GlobalMethod.instance.MovePrevScene();
	}

	void Update()
	{
		if(isFinished)
			return;

		// newPostShown splits the sequence into two phases: first wait for a scroll near the
		// bottom, then wait for one back near the top.
		if(newPostShown)
		{
			if(scrollBar.value < 0.2f)
			{
				isFinished = true;
				NewPostingAlarm.SetActive(false);
				homeBtn.SetActive(true);
			}
		}else if(scrollBar.value > 0.8f)
		{
			PositionUpdate();
			newPostShown = true;
		}
	}

	void PositionUpdate()
	{
		print("1");
		Parts[0].SetActive(true);
		// Part 0 is placed at y 0 while the others move down. For example, part 1 moves from 0 to
		// -2322.
		Parts[0].transform.localPosition = Vector3.zero;
		
		for (int i = 1; i < Parts.Length; i++) 
		{
			Parts[i].transform.localPosition = new Vector2(0,changedYValue[i]);
		}
		canMoveTop = true;
		NewPosting.SetActive(true);
		NewPostingAlarm.SetActive(true);
	}

	public void MoveTopBar()
	{
		if(!canMoveTop)
			return;

		scrollBar.value = 0;
		canMoveTop = false;
		NewPostingAlarm.SetActive(false);
	}
}

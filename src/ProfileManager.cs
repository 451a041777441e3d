/*
 * ShowPanel enables the fade tween and unlocks the line after one second. The first ShowLineUpdate
 * after that drains blackSprite's fill by 0.01 per frame, about 100 frames from 1. Once it is
 * empty, each later call sends "StartProcess" to this object.
 */
using UnityEngine;
using System.Collections;

public class ProfileManager : MonoBehaviour {
	bool clearFlag;
	float fill;
	private static ProfileManager _instance;
	public static ProfileManager instance
	{
		get {return _instance;}
		set {_instance = value;}
	}

	public UIPanel panel;
	public UISprite blackSprite;
	TweenAlpha ta;
	/// <summary>
	/// ShowLineUpdate locks this again so the drain starts only once.
	/// </summary>
	bool lineLocked = true;
	public Collider col;

	void Awake()
	{
		_instance = this;
		fill = 1;
		ta = panel.GetComponent<TweenAlpha>();
	}

	public void ShowPanel()
	{
		StartCoroutine(Show());
	}

	IEnumerator Show()
	{
		ta.enabled = true;
		yield return new WaitForSeconds(1f);
		col.enabled = true;
		lineLocked = false;
	}

	public void ShowLineUpdate()
	{
		if(clearFlag)
		{
			gameObject.SendMessage("StartProcess", SendMessageOptions.DontRequireReceiver);
		}
		if(lineLocked) return;
		lineLocked = true;
		StartCoroutine(ShowLine());
	}

	IEnumerator ShowLine()
	{
		while(fill > 0)
		{
			fill -= 0.01f;
			blackSprite.fillAmount = fill;
			yield return new WaitForEndOfFrame();
		}
		clearFlag = true;
	}
}

/*
 * Reads its choice number from the last character of the GameObject's name (a name ending in 3
 * gives 3) and sends that number on click.
 */
using UnityEngine;

public class MiniGameSentanceBtn : MonoBehaviour {
	public MiniGameSentance master;
	int num;
	// Use this for initialization
	void Start () {
		num = int.Parse(gameObject.name.Substring(gameObject.name.Length-1));
	}

	public void BtnClicked()
	{
		master.BtnClicked (num);
	}
}

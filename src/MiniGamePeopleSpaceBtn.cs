/*
 * Each button sends the digit parsed from its GameObject name, so the names must parse as
 * integers.
 */
using UnityEngine;

public class MiniGamePeopleSpaceBtn : MonoBehaviour {

    public MiniGamePeopleSpace master;
    int num;
	void Awake () {
        num = int.Parse(gameObject.name);	
	}
	
    public void ClickObj() {
        master.InputPassword(num);
    }
}

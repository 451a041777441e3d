/*
 * Runs the tile puzzle together with MiniGamePuzzlePiece. Init gives every piece a distinct tile
 * number and a random quarter-turn. Pieces swap through the shared piece, selectName and tempName
 * fields using SetSelectPiece, SetTempPiece and PieceInit, and every turn or swap ends in Check.
 * HideInformation starts the Process countdown, which reschedules itself each second. A clear
 * stores progress in PlayerPrefs, upgrades an inventory item and moves Chapter1Control on, while a
 * timeout sets state 2149 instead.
 */
using UnityEngine;
using System.Collections;

/// <summary>
/// Tile puzzle: pieces start shuffled and rotated, and the player swaps and turns them until every
/// piece sits upright in its own place before a 180-second countdown runs out.
/// </summary>
public class MiniGamePuzzle : MonoBehaviour {
	public MiniGamePuzzlePiece[] pieces;
	bool isClear = false;
	int time = 180;
	public UILabel TimerLabel;
	int[] randomArray;
	public UISprite hintPopup;
	public UISprite hintBtn;
	public Transform piece;
	string selectName;
	float selectAngle;
	string tempName;
	float tempAngle;
	public GameObject information;
	// Use this for initialization
	void Start () {
		Init ();
	}

	void Init()
	{
		//Random
		randomArray = new int[pieces.Length];
		for(int i = 0 ; i < pieces.Length; i++)
		{
			// This draws values from 1 to Length and retries the same index when a value is
			// already used (i-- followed by the loop's i++), which yields a permutation. For
			// example, with 3 pieces the draws 2, 2, 3, 1 give 2, 3, 1.
			randomArray[i] = Random.Range(1, pieces.Length+1);
			for( int j = 0 ; j < i; j++)
			{
				if(randomArray[i] == randomArray[j])
				{
					i--;
					break;
				}
			}
		}
		//Setting
		for( int i = 0 ; i < pieces.Length; i++)
		{
			// Integer Random.Range excludes its upper bound, so turns is 0 to 3 and each piece
			// starts at 0, 90, 180 or 270 degrees.
			int turns = Random.Range(0,4);
			pieces[i].Init("MiniGamePuzzle"+randomArray[i],90*turns);
		}
	}

	public void ShowInformation()
	{
		// The hidden flag is paused while the info panel is shown; ClearProcess starts it again.
		Chapter1Control.instance.StopHiddenFlag();
		information.SetActive(true);
	}

	public void HideInformation()
	{
		information.SetActive(false);
		StartCoroutine(Process());
	}

	public void GameStart()
	{
		ShowInformation();
	}

	IEnumerator ClearProcess()
	{
		PlayerPrefs.SetInt("ClearMiniGamePuzzle",1);
		// Whichever of items 1010 or 1011 the inventory holds is upgraded by one step; if it holds
		// neither, nothing changes.
		if(GameManager.instance._inventoryManager.FindItem(1010))
		{
			GameManager.instance._inventoryManager.ChangeItem(1010, 1011);
		}else if(GameManager.instance._inventoryManager.FindItem(1011))
		{
			GameManager.instance._inventoryManager.ChangeItem(1011, 1012);
		}
		
		yield return new WaitForSeconds(0.5f);
		EffectSoundManager.instance.PlaySound(EffectSound.MiniGameClear);
		GameManager.instance._informationManager.UnactiveInformation("4210");
		PlayerPrefs.SetInt("NeedCarburetor", 1);
		yield return new WaitForSeconds(1f);
		Chapter1Control.instance.state = 2102;
		Chapter1Control.instance.NextProcess();
		Chapter1Control.instance.StartHiddenFlag();
		gameObject.SetActive(false);
		GetComponent<UIPanel>().alpha = 0;
	}

	public void ShowPopup()
	{
		hintPopup.alpha = 1;
	}

	public void ClosePopup()
	{
		hintPopup.alpha = 0;
	}

	public void SetSelectPiece(string str, float f)
	{
		selectName = str;
		selectAngle = f;
	}

	public void SetTempPiece(string str, float f)
	{
		tempName = str;
		tempAngle = f;
	}

	public string GetSelectPieceName()
	{
		return selectName;
	}

	public float GetSelectPieceAngle()
	{
		return selectAngle;
	}

	public float GetTempPieceAngle()
	{
		return tempAngle;
	}

	public void TurnRight()
	{
		if(piece == null)
		{
			print("right error. piece is null");
			return;
		}
		// Each window of about ±1 degree maps to the next multiple of 90, with 270 wrapping to 0.
		// For example, a reading of 89.9 becomes 180, and a reading in no window is written back
		// unchanged.
		float f = piece.transform.localEulerAngles.z;
		if(f > -1 && f < 1)
		{
			f = 90;
		}else if(f > 89 && f < 91)
		{
			f = 180;
		} else if(f > 179 && f < 181)
		{
			f = 270;
		}else if(f > 269 && f < 271)
		{
			f = 0;
		}else if(f < -179 && f > -181)
		{
			f = -90;
		}else if(f > -81 && f < -79)
		{
			f = -180;
		}

		piece.transform.localEulerAngles = new Vector3(0,0,f);
		Check ();
	}

	public void TurnLeft()
	{
		if(piece == null)
		{
			print("left error. piece is null");
			return;
		}

		// This uses the same windows as TurnRight but steps by -90. For example, 90 becomes 0 and
		// 0 becomes -90.
		float f = piece.transform.localEulerAngles.z;
		if(f > -1 && f < 1)//0
		{
			f = -90;
		}else if(f > 89 && f < 91)//90
		{
			f = 0;
		} else if(f > 179 && f < 181)//180
		{
			f = 90;
		}else if(f > 269 && f < 271)//270
		{
			f = 180;
		}else if(f < -179 && f > -181)//-180
		{
			f = -270;
		}else if(f > -81 && f < -79)
		{
			f = 0;
		}

		piece.transform.localEulerAngles = new Vector3(0,0,f);
		Check ();
	}

	public void PieceInit()
	{
		// This finishes a swap begun in MiniGamePuzzlePiece.Swap: the first selected piece takes
		// the tile name and angle saved by SetTempPiece. Clearing piece makes the next tap start a
		// new selection.
		piece.GetComponent<MiniGamePuzzlePiece>().name = tempName;
		piece.GetComponent<UISprite>().spriteName = tempName;
		piece.transform.localRotation = Quaternion.Euler(new Vector3(0,0,tempAngle));
		piece = null;
		Check ();
	}

	void Check()
	{
		int clearCount = 0;
		for(int i = 0 ; i < pieces.Length; i++)
		{
			// A piece counts as solved only when its rotation is within one degree of zero and it
			// holds its own tile (slot i holds MiniGamePuzzle(i+1)).
			if(pieces[i].transform.localEulerAngles.z < 1)
			{
				if(pieces[i].transform.localEulerAngles.z > -1)
				{
					if(pieces[i].name == "MiniGamePuzzle"+(i+1))
						clearCount++;
				}
			}
		}
		// Clearing needs 16 solved pieces, so the pieces array must hold at least 16 entries; once
		// cleared, a later tap during the clear delay starts no second clear.
		if(clearCount >= 16 && !isClear)
		{
			isClear = true;
			print("GameClear");
			StartCoroutine(ClearProcess());
		}
	}

	IEnumerator Process()
	{
		// Each run takes one second off time, waits a second and starts a fresh copy of itself, so
		// one HideInformation call drives one chain. The hint button appears when 90 seconds
		// remain.
		if(!isClear)
		{
			if(time > 0)
			{
				time--;
				if(time == 90)
				{
					hintBtn.gameObject.SetActive(true);
				}
				TimerLabel.text = time.ToString();
				if(!isClear)
				{
					yield return new WaitForSeconds(1f);
					StartCoroutine(Process());
				}
			}else
			{
				// When time runs out, state 2149 is handed to Chapter1Control and the puzzle
				// closes without a clear.
				time = 0;
				TimerLabel.text = "0";
				Chapter1Control.instance.state = 2149;
				yield return new WaitForSeconds(0.5f);
				Chapter1Control.instance.NextProcess();
				gameObject.SetActive(false);
			}
		}else
		{
			yield return 0;
		}
		yield return 0;
	}
}

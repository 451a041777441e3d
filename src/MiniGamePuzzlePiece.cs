/*
 * Handles taps on one puzzle tile. When no piece is selected, the tap enlarges this tile and
 * stores it as the master's piece. A tap while a piece is selected swaps tile names and angles
 * between the two through the master's select and temp fields.
 */
using UnityEngine;

public class MiniGamePuzzlePiece : MonoBehaviour {
	public MiniGamePuzzle master;

	UISprite sprite;
	Vector3 scale;
	public string name;
	public void SelectItem()
	{
		//Select
		if(master.piece ==null)
		{
			gameObject.transform.localScale = scale;
			master.piece = transform;
			master.SetSelectPiece(name, transform.localEulerAngles.z);
			sprite.depth = 2;
		}else
		{
			master.SetTempPiece(name, transform.localEulerAngles.z);
			Swap();
		}
	}
	void Swap()
	{
		master.piece.transform.localScale = Vector3.one;
		master.piece.GetComponent<UISprite>().depth = 1;
		master.SetSelectPiece(master.piece.GetComponent<MiniGamePuzzlePiece>().name, master.piece.transform.localEulerAngles.z);
		name = master.GetSelectPieceName();
		sprite.spriteName = name;
		transform.localEulerAngles = new Vector3(0, 0, master.GetSelectPieceAngle());
		master.PieceInit();
	}

	public void Init(string s, float f)
	{
		// Init must run before SelectItem, because it sets sprite and the 1.3 selection scale.
		scale = new Vector3 (1.3f, 1.3f, 1.3f);
		sprite = GetComponent<UISprite>();

		name = s;
		transform.localEulerAngles = new Vector3 (0, 0, f);
		sprite.spriteName = s;
	}
}

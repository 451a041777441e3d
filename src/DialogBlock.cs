/*
 * Holds inspector references for one dialog view: an image panel, plus left and right speaker
 * panels with portrait, text, name and background.
 */
using UnityEngine;

public class DialogBlock : MonoBehaviour {
    
	public UIPanel imgPanel;
	public UIPanel leftPanel;
	public UIPanel rightPanel;
	public UISprite img;
	public UISprite leftSprtie;
	public UILabel leftLabel;
	public UILabel leftName;
	public UISprite leftBG;
	public UISprite rightSprite;
	public UILabel rightLabel;
	public UILabel rightName;
	public UISprite rightBG;
}

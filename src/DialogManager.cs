/*
 * A MonoBehaviour exposing block objects, character sprites and character labels, with a
 * parameterless LoadDialog method.
 */
using SimpleJSON;
using UnityEngine;

public class DialogManager : MonoBehaviour{

    private int index;
    public GameObject[] Block;
    public UISprite[] characterSprite;
    public UILabel[] characterLabel;

    private string s;
    
    public void LoadDialog()
    {
    }
}

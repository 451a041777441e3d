/*
 * Makes one clickable block of a colour puzzle: each click steps the block through five sprites
 * and reports its number and new state to the shared room computer script, which can freeze
 * further clicks once it reports completion.
 */
using UnityEngine;

public class Chapter1MiniGameBlock : MonoBehaviour
{
    public MainComputerInControlRoom script;
    private int index;
    private int i;
    private UISprite sprite;

	private void Awake ()
	{
        // The object's name must be a plain integer, since it becomes the block number; any other
        // name throws here.
        i = int.Parse(gameObject.name);
        index = 0;
        sprite = gameObject.GetComponent<UISprite>();
        Init();
	}

    public void Init()
    {
        index = 0;
        ChangeBlockSprite();
    }

    public void ClickObj()
    {
        if (script.ReturnComplete())
        {
            return;
        }

        index++;
        // Wraps state 4 back to 0, so clicks cycle 0, 1, 2, 3, 4, 0.
        if (index > 4)
        {
            index = 0;
        }

        ChangeBlockSprite();
        script.ClickBlock(i, index);
    }

    private void ChangeBlockSprite()
    {
        switch (index)
        {
            case 0:
                sprite.spriteName = "BlackButtonInMiniGame";
                break;
            case 1:
                sprite.spriteName = "WhiteButtonInMiniGame";
                break;
            case 2:
                sprite.spriteName = "GreenButtonInMiniGame";
                break;
            case 3:
                sprite.spriteName = "BlueButtonInMiniGame";
                break;
            case 4:
                sprite.spriteName = "RedButtonInMiniGame";
                break;
        }
    }
}

/*
 * Handles the Escape key each frame by closing the topmost open panel in a fixed priority order,
 * or opening the exit panel when none is open. The title scene is recognised by a live
 * TitleManager instance and checked first; otherwise the in-game UIManager branch runs.
 */
using UnityEngine;

public class EscapeManager : MonoBehaviour
{
    private static EscapeManager _instance;

    public TitleButtonControl btn;

    public static EscapeManager instance
    {
        get { return _instance; }
        set { _instance = value; }
    }

	private void Awake ()
	{
        _instance = this;
	}

    private void Update()
    {
        if (Input.GetKeyDown(KeyCode.Escape))
        {
            if (TitleManager.instance != null)
            {
                // A panel counts as open only when its alpha is exactly 1, so one midway through a
                // fade is skipped over.
                if (TitleManager.instance.NoticePanel.alpha == 1)
                {
                    TitleManager.instance.HideNoticePanel();
                }
                else if (TitleManager.instance.UpdatePanel.alpha == 1)
                {
                    TitleManager.instance.HideUpdatePanel();
                }
                else if (btn.NewPanel.alpha == 1)
                {
                    btn.HideNewPanel();
                }
                else if (btn.ProfilePanel.alpha == 1)
                {
                    btn.ProfilePanel.alpha = 0f;
                }           
                else if (TitleManager.instance.ReturnLevel() == 1)
                {
                    TitleManager.instance.Reposition();
                    TitleManager.instance.Reset();
                }
                else if (TitleManager.instance.ExitPanel.alpha == 1)
                {
                    TitleManager.instance.HideExitPanel();
                }
                else if (TitleManager.instance.OptionPanel.alpha == 1)
                {
                    TitleManager.instance.HideOptionPanel();
                }
                else
                {
                    TitleManager.instance.ShowExitPanel();
                }
            }
            else if (UIManager.instance != null)
            {
                if (UIManager.instance.exitPanel.alpha == 1)
                {
                    print("6");
                    UIManager.instance.HideExitPanel();
                }
                else if (UIManager.instance.HintPanel.alpha == 1)
                {
                    print("4");
                    UIManager.instance.CloseHintPanel();
                    
                }
                else if (UIManager.instance.HintBicPanel.alpha == 1)
                {
                    print("3");
                    UIManager.instance.HideHintBicPanel();
                }
                else if (GameManager.instance.optionPanel.alpha == 1)
                {
                    print("2");
                    GameManager.instance.Resume();
                }
                else
                {
                    print("1");
                    UIManager.instance.ShowExitPanel();
                }
            }
        }
    }
}

// The story's part of the game scene: the tutorial pieces Chapter1Control shows, the dialog's bubbles,
// and the game-over screen.
using UnityEngine;

public static partial class Scenes
{
    static partial void Story(GameObject root)
    {
        Chapter1Control chapter = GameObject.Find("GameManager").GetComponent<Chapter1Control>();
        chapter.tutorials = new GameObject[9];
        for (int i = 0; i < chapter.tutorials.Length; i++)
        {
            chapter.tutorials[i] = Build.Obj("Tutorial" + i, root);
            chapter.tutorials[i].SetActive(false);
        }
        chapter.ta = new TweenAlpha[3];
        for (int i = 0; i < chapter.ta.Length; i++)
        {
            chapter.ta[i] = Build.Make<TweenAlpha>("TutorialFade" + i, root);
            Build.Hidden(chapter.ta[i].GetComponent<UIPanel>());
        }

        // A returning player's offer to skip the tutorial or play it, over the screen, and the skip button
        // shown through the tutorial.
        chapter.NewPanel = Build.Hidden(Build.Make<UIPanel>("NewPanel", chapter.gameObject));
        Build.Cover(chapter.NewPanel.gameObject, 10);
        Build.OnClick(Build.Button<UISprite>("SkipYesBtn", chapter.NewPanel.gameObject), chapter.Skip);
        Build.OnClick(Build.Button<UISprite>("SkipNoBtn", chapter.NewPanel.gameObject), chapter.SkipClose);
        Build.OnClick(chapter.skip = Build.Hidden(Build.Button<UIPanel>("skip", chapter.gameObject)), chapter.Skip);

        // The black cover the steps fade (Chapter1_50 reads its sprite).
        chapter.black = Build.Make<TweenAlpha>("Black", root, typeof(UISprite));

        // The game-over picture, its background and its line.
        chapter.GameOverTA = Build.Make<TweenAlpha>("GameOver", root, typeof(UISprite));
        chapter.GameOverTA.GetComponent<UISprite>().alpha = 0f;
        chapter.GameOverBG = Build.Make<TweenAlpha>("GameOverBG", root, typeof(UISprite));
        chapter.GameOverBG.GetComponent<UISprite>().alpha = 0f;
        chapter.GameOverLabel = Build.Make<UILabel>("GameOverLabel", root, typeof(UILocalize));
        chapter.GameOverLabel.alpha = 0f;

        // The dialog takes every tap on its own collider (TypingEnd, Close) while the code enables it;
        // the scene holds the pool of bubbles that Setting makes.
        DialogDataLoader dialog = GameObject.Find("Dialog").GetComponent<DialogDataLoader>();
        dialog.col = Build.Cover(dialog.gameObject, 10).GetComponent<BoxCollider>();
        dialog.col.enabled = false;
        dialog.closeBtn = Build.OnClick(Build.Button<UISprite>("closeBtn", dialog.gameObject), dialog.Close);
        dialog.closeBtn.SetActive(false);
        dialog.Setting();
    }
}

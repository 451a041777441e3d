// The host's scenes in build order: 0 studio logo, 1 logo, 2 "Title", 3 the game; "Credits" by name.
// Each is built in code from the project's own classes, holding what those classes use.
using UnityEngine;

public static partial class Scenes
{
    /// <summary>The update and notice server TitleManager asks (a stand-in on this machine).</summary>
    public static string ServerUrl = "http://127.0.0.1:8765/server.json";

    /// <summary>
    /// Registers each scene's builder with Engine by name. It first maps layer NodeBtn to 11, which
    /// the guitar lane buttons use, so it must run before the game scene is built. Every builder
    /// except the studio logo makes a parentless UI Root and passes it through Common for the
    /// shared method and sound objects. Title then creates TitleManager's panels and buttons and
    /// wires their clicks to its methods. Fields this code never assigns itself, such as ExitPanel,
    /// btnon and the profile arrows, are read only after Build.FillAll.
    /// </summary>
    public static void Register()
    {
        LayerMask.layers["NodeBtn"] = 11;
        Engine.AddScene("StudioLogo", StudioLogo);
        Engine.AddScene("Logo", Logo);
        Engine.AddScene("Title", Title);
        Engine.AddScene("Game", Game);
        Engine.AddScene("Credits", Credits);
    }

    /// <summary>
    /// Every UI scene gets the same set: GlobalMethod, a sound manager with twenty empty clip slots
    /// and two AudioSource children, and a click player under the sound control.
    /// </summary>
    static void Common(GameObject root)
    {
        Build.Make<GlobalMethod>("GlobalMethod", root, typeof(GlobalValue));
        EffectSoundManager sound = Build.Make<EffectSoundManager>("EffectSoundManager", root);
        sound.effectSoundList = new AudioClip[20];
        sound.sources = Build.Make<AudioSource>("sources", sound.gameObject);
        sound.bgmSources = Build.Make<AudioSource>("bgmSources", sound.gameObject);
        EffectSoundControl control = Build.Make<EffectSoundControl>("EffectSoundControl", root);
        Build.Make<EffectSoundPlayer>("Click", control.gameObject, typeof(UIPlaySound));
    }

    static void StudioLogo()
    {
        // No UI Root and no Common here: the studio logo is a single top-level object.
        Build.Make<VelroViaLogoManager>("VelroViaLogo", null);
    }

    static void Logo()
    {
        GameObject root = Build.Obj("UI Root", null);
        Common(root);
        LogoManager logo = Build.Make<LogoManager>("LogoManager", root);
        logo.logoSprite = Build.Make<UISprite>("Logo", root);
        // The logo starts fully transparent.
        logo.logoSprite.alpha = 0f;
        logo.heartSprite = Build.Make<UISprite>("Heart", root);
    }

    static void Title()
    {
        GameObject root = Build.Obj("UI Root", null);
        Common(root);
        // A top-level NativeManager is made only when no object by that name is found, so an
        // existing one is never duplicated.
        if (GameObject.Find("NativeManager") == null) Build.Make<NativeManager>("NativeManager", null);
        Build.Make<GoogleAnalyticsV3>("GAv3", root);
        Build.Make<GAv3Control>("GAv3Control", root);
        Build.Make<AchievementManager>("AchievementManager", root);
        Build.Make<MadnessLeaderBoardControl>("LeaderBoard", root);

        TitleManager title = Build.Make<TitleManager>("TitleManager", root);
        title.path = ServerUrl;
        title.BasePanel = Build.Make<TweenPosition>("BasePanel", root);
        title.AddPanel = Build.Make<TweenPosition>("AddPanel", root);
        // AddPanel waits 720 pixels to the right of BasePanel.
        title.AddPanel.transform.localPosition = new Vector3(720, 0, 0);
        GameObject buttons = title.BasePanel.gameObject;
        // The slide: a button on each panel; the way back also fades in what Move greyed out.
        Build.OnClick(Build.Button<UISprite>("MoveBtn", buttons), title.Move);
        GameObject back = Build.OnClick(Build.Button<UISprite>("BackBtn", title.AddPanel.gameObject), title.Reposition);
        Build.OnClick(back.transform, title.Reset);
        title.achievementIcon = Build.OnClick(Build.Button<UISprite>("achievementIcon", title.AddPanel.gameObject), title.OpenAchievement);
        Build.OnClick(Build.Button<UISprite>("LeaderboardBtn", title.AddPanel.gameObject), title.OpenLeaderboard);
        Build.OnClick(Build.Button<UISprite>("LoginBtn", title.AddPanel.gameObject), title.Login);
        // The loading sprite sits on its own hidden panel and starts transparent.
        UISprite loading = Build.Hidden(Build.Make<UIPanel>("Loading", root)).gameObject.AddComponent<UISprite>();
        loading.alpha = 0f;
        UIPanel profilePanel = Build.Hidden(Build.Make<UIPanel>("ProfilePanel", root));
        Build.Cover(profilePanel.gameObject, 10);
        UIPanel newPanel = Build.Hidden(Build.Make<UIPanel>("NewPanel", root));
        UIPanel dNewPanel = Build.Hidden(Build.Make<UIPanel>("DNewPanel", root));
        TitleButtonControl newButton = null, dButton = null;
        // All five buttons share the same three panels and loading sprite; New and D are kept for
        // the confirmation buttons below.
        foreach (string name in new[] { "New", "Continue", "Profile", "Option", "D" })
        {
            TitleButtonControl b = Build.Button<TitleButtonControl>(name, buttons);
            b.ProfilePanel = profilePanel; b.NewPanel = newPanel; b.DNewPanel = dNewPanel; b.loadingSprite = loading;
            if (name == "New") newButton = b;
            if (name == "D") dButton = b;
        }
        // Found again by the names just given. GameObject.Find returns only active objects, so
        // these buttons must be active at this point.
        title.startBtn = GameObject.Find("New").GetComponent<UISprite>();
        title.continueBtn = GameObject.Find("Continue").GetComponent<UISprite>();
        title.hiddenBtn = GameObject.Find("D").GetComponent<UISprite>();
        // The confirmation panels answer through the New and D buttons' own methods.
        Build.OnClick(Build.Button<UISprite>("NewYes", newPanel.gameObject), newButton.NewGame);
        Build.OnClick(Build.Button<UISprite>("NewNo", newPanel.gameObject), newButton.HideNewPanel);
        Build.OnClick(Build.Button<UISprite>("DYes", dNewPanel.gameObject), dButton.DNewGame);
        Build.OnClick(Build.Button<UISprite>("DNo", dNewPanel.gameObject), dButton.HideDNewPanel);
        // Escape is handled through the New button.
        Build.Make<EscapeManager>("EscapeManager", root).btn = newButton;

        // Three profile pages (A left, B centre, C right) slide together; each has its cover.
        TitleProfileManager profiles = Build.Make<TitleProfileManager>("TitleProfileManager", profilePanel.gameObject);
        profiles.ProfilePanel = profilePanel;
        profiles.tp = Build.Make<TweenPosition>("Pages", profilePanel.gameObject);
        // MoveFinish runs each time the page slide ends.
        profiles.tp.onFinished.Add(new EventDelegate(profiles.MoveFinish));
        TweenAlpha[] covers = new TweenAlpha[3];
        for (int i = 0; i < 3; i++)
        {
            GameObject page = Build.Obj("ABC"[i] + "Page", profiles.tp.gameObject);
            // A, B and C sit at x -720, 0 and 720.
            page.transform.localPosition = new Vector3(720 * (i - 1), 0, 0);
            Build.Make<ProfileRandomLine>("Line", page, typeof(UISprite));
            covers[i] = Build.Make<TweenAlpha>("ABC"[i] + "Cover", page, typeof(UISprite));
            // Each cover fades from opaque to clear and has a collider, so a touch on it reaches
            // its handler.
            covers[i].from = 1f; covers[i].to = 0f;
            covers[i].gameObject.AddComponent<BoxCollider>();
        }
        profiles.ACover = covers[0]; profiles.BCover = covers[1]; profiles.CCover = covers[2];
        Build.OnClick(Build.Button<UISprite>("CloseBtn", profilePanel.gameObject), profiles.Close);
        Build.OnClick(covers[0], profiles.TouchACover);
        Build.OnClick(covers[1], profiles.TouchBCover);
        Build.OnClick(covers[2], profiles.TouchCCover);

        // The option panel holds the sound switches; the update and notice panels their tick marks
        // (the update mark starts off, the notice mark on: HideNoticePanel reads it the other way).
        title.OptionPanel = Build.Hidden(Build.Make<UIPanel>("OptionPanel", root));
        title.sfxOnOff = Build.Button<UISprite>("sfxOnOff", title.OptionPanel.gameObject);
        title.bgmOnOff = Build.Button<UISprite>("bgmOnOff", title.OptionPanel.gameObject);
        Build.OnClick(title.sfxOnOff, title.ClickSFXBtn);
        Build.OnClick(title.bgmOnOff, title.ClickBGMBtn);
        SettingEffectSound effect = Build.Make<SettingEffectSound>("SettingEffectSound", title.OptionPanel.gameObject);
        // The credits scene is opened by name through GlobalMethod.
        Build.OnClick(Build.Button<UISprite>("CreditsBtn", title.OptionPanel.gameObject), () => GlobalMethod.instance.MoveScene("Credits"));
        Build.OnClick(Build.Button<UISprite>("CloseBtn", title.OptionPanel.gameObject), title.HideOptionPanel);
        title.UpdatePanel = Build.Hidden(Build.Make<UIPanel>("UpdatePanel", root));
        GameObject tick = Build.OnClick(Build.Button<UISprite>("UpdateCheckBtn", title.UpdatePanel.gameObject), title.ClickUpdateCheckBtn);
        title.UpdateCheck = Build.Obj("UpdateCheck", tick);
        title.UpdateCheck.SetActive(false);
        Build.OnClick(Build.Button<UISprite>("UpdateBtn", title.UpdatePanel.gameObject), title.ConnectUpdatePage);
        Build.OnClick(Build.Button<UISprite>("CloseBtn", title.UpdatePanel.gameObject), title.HideUpdatePanel);
        title.NoticePanel = Build.Hidden(Build.Make<UIPanel>("NoticePanel", root));
        title.NoticeLabel = Build.Make<UILabel>("NoticeLabel", title.NoticePanel.gameObject);
        tick = Build.OnClick(Build.Button<UISprite>("NoticeCheckBtn", title.NoticePanel.gameObject), title.ClickNoticeCheckBtn);
        title.NoticeCheck = Build.Obj("NoticeCheck", tick);
        Build.OnClick(Build.Button<UISprite>("CloseBtn", title.NoticePanel.gameObject), title.HideNoticePanel);
        Build.Make<VersionLabel>("Version", root);
        // Fills what this code leaves unset. ExitPanel, effect's btnon and btnoff, and the profile
        // arrows are first read below this line, so that wiring must stay after it.
        Build.FillAll();
        title.ExitPanel.gameObject.name = "ExitPanel";
        Build.OnClick(Build.Button<UISprite>("ExitYes", title.ExitPanel.gameObject), title.Exit);
        Build.OnClick(Build.Button<UISprite>("ExitNo", title.ExitPanel.gameObject), title.HideExitPanel);
        Build.OnClick(effect.btnon, effect.ButtonOnClick);
        Build.OnClick(effect.btnoff, effect.ButtonOnClick);
        // An arrow turns to the page on its side: MoveFinish hides RightArrow on the right end page (f -720).
        Build.OnClick(profiles.RightArrow, profiles.LeftMove);
        Build.OnClick(profiles.LeftArrow, profiles.RightMove);
    }

    static void Credits()
    {
        GameObject root = Build.Obj("UI Root", null);
        Common(root);
        // The scrolling list is held down to speed it up (OnPress, OnRelease).
        Build.Make<ScrollUp>("Credits", root, typeof(UIPanel), typeof(BoxCollider));
        // As in Title, FillAll comes after every object of the scene exists.
        Build.FillAll();
    }
}

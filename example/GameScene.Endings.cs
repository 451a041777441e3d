// The game scene's endings: the A, B and C profiles with the profile panel and its line, the hidden
// items panel, the D ending popup, the D room PC and the SNS feed the people-space code opens.
using System.Reflection;
using UnityEngine;

/// <summary>NGUI's UIButtonMessage as the scene sets it: a tap on this object sends functionName to target.</summary>
public class ButtonMessage : MonoBehaviour
{
    public GameObject target;
    public string functionName;
    void OnClick() { target.SendMessage(functionName, SendMessageOptions.DontRequireReceiver); }

    public static GameObject Add(GameObject g, GameObject target, string functionName)
    {
        ButtonMessage m = g.AddComponent<ButtonMessage>();
        m.target = target;
        m.functionName = functionName;
        return g;
    }
}

/// <summary>The player's finger dragging a scroll bar: the value it is dragged to (0 top, 1 bottom).</summary>
public class ScrollDrag : MonoBehaviour
{
    void OnDrag(float value) { GetComponent<UIScrollBar>().value = value; }
}

public static partial class Scenes
{
    /// <summary>A profile, inactive until its route's step shows it: every cover black, face 0 shown.</summary>
    static T Profile<T>(string name, GameObject root) where T : MonoBehaviour
    {
        GameObject g = Build.Obj(name, root);
        g.SetActive(false);
        g.AddComponent<UIPanel>();
        T profile = g.AddComponent<T>();
        foreach (FieldInfo f in typeof(T).GetFields())
            if (f.FieldType == typeof(UISprite[])) f.SetValue(profile, Build.Many<UISprite>(f.Name, f.Name == "face" ? 3 : 1, g));
        UISprite[] face = (UISprite[])typeof(T).GetField("face").GetValue(profile);
        face[1].alpha = face[2].alpha = 0f;
        // The paper's back (shown with its fact) shows the paper; a tap on the paper hides it.
        UISprite behind = Build.Button<UISprite>("Paper_Behind", g);
        behind.alpha = 0f;
        typeof(T).GetField("Paper_Behind").SetValue(profile, behind);
        ButtonMessage.Add(behind.gameObject, g, "ShowPaper");
        TweenAlpha paper = Build.Add<TweenAlpha>(ButtonMessage.Add(Build.Button<UISprite>("Paper", g).gameObject, g, "HidePaper"));
        paper.alpha = 0f;
        typeof(T).GetField("Paper").SetValue(profile, paper);
        UILabel label = Build.Make<UILabel>("Fact8", g);
        label.alpha = 0f;
        typeof(T).GetField("label").SetValue(profile, label);
        UISprite home = Build.Button<UISprite>("homeBtn", g);
        typeof(T).GetField("homeBtn").SetValue(profile, home);
        ButtonMessage.Add(home.gameObject, g, "Prev");
        return profile;
    }

    static partial void Endings(GameObject root)
    {
        GameObject gm = GameObject.Find("GameManager");
        Chapter1Control chapter = gm.GetComponent<Chapter1Control>();
        chapter.aProfile = Profile<AProfile>("AProfile", root);
        chapter.bProfile = Profile<BProfile>("BProfile", root);
        chapter.cProfile = Profile<CProfile>("CProfile", root);

        // The profile panel (step 1003): a tap on it shows the line, a tap on the line wipes it, and
        // once wiped the next tap goes on with the story (ProfileManager sits on GameManager).
        UIManager ui = GameObject.Find("UIManager").GetComponent<UIManager>();
        ui.profilePanel = Build.Hidden(Build.Make<UIPanel>("ProfilePanel", root));
        ui.profileSprite = Build.Button<UISprite>("ProfileSprite", ui.profilePanel.gameObject);
        ButtonMessage.Add(ui.profileSprite.gameObject, gm, "ShowPanel");
        ProfileManager profiles = gm.AddComponent<ProfileManager>();
        profiles.panel = Build.Hidden(Build.Make<UIPanel>("LinePanel", ui.profilePanel.gameObject));
        TweenAlpha fade = Build.Add<TweenAlpha>(profiles.panel.gameObject);
        fade.from = 0f;
        profiles.blackSprite = Build.Button<UISprite>("Line", profiles.panel.gameObject);
        ButtonMessage.Add(profiles.blackSprite.gameObject, gm, "ShowLineUpdate");
        profiles.col = profiles.blackSprite.GetComponent<BoxCollider>();
        profiles.col.enabled = false;

        // Hidden items: E at 0 and A..D at 1..4 on the panel, A..D again on the small row.
        HiddenItem hidden = Build.Make<HiddenItem>("HiddenItem", root, typeof(UIPanel));
        Build.Hidden(hidden.GetComponent<UIPanel>());
        hidden.PanelSprite = Build.Many<UISprite>("Piece", 5, hidden.gameObject);
        hidden.sprite = Build.Many<UISprite>("Item", 4, hidden.gameObject);
        foreach (UISprite s in hidden.sprite) s.alpha = 0f;
        hidden.closeBtn = ButtonMessage.Add(Build.Button<UISprite>("CloseBtn", hidden.gameObject).gameObject, gm, "GameFinish");
        hidden.closeBtn.SetActive(false);
        chapter.hiddenItemControl = hidden;

        // The D room PC, where the people-space code is typed; its code opens the SNS feed.
        chapter.DRoomPC = Build.Hidden(Build.Make<UIPanel>("DRoomPC", root));
        chapter.DRoomPCCloseBtn = Build.Button<UISprite>("DRoomPCCloseBtn", chapter.DRoomPC.gameObject).gameObject;
        UIPanel sns = Build.Hidden(Build.Make<UIPanel>("SNS", root));
        SNSControl feed = sns.gameObject.AddComponent<SNSControl>();
        feed.Parts = new GameObject[6];
        for (int i = 0; i < 6; i++) feed.Parts[i] = Build.Make<UISprite>("Part" + i, sns.gameObject).gameObject;
        feed.Parts[0].SetActive(false);
        feed.scrollBar = Build.Make<UIScrollBar>("ScrollBar", sns.gameObject, typeof(ScrollDrag), typeof(BoxCollider));
        feed.NewPosting = Build.Make<UISprite>("NewPosting", sns.gameObject).gameObject;
        feed.NewPostingAlarm = ButtonMessage.Add(Build.Button<UISprite>("NewPostingAlarm", sns.gameObject).gameObject, sns.gameObject, "MoveTopBar");
        feed.homeBtn = ButtonMessage.Add(Build.Button<UISprite>("HomeBtn", sns.gameObject).gameObject, sns.gameObject, "Prev");
        foreach (GameObject g in new[] { feed.NewPosting, feed.NewPostingAlarm, feed.homeBtn }) g.SetActive(false);
        MiniGamePeopleSpace people = Build.Find(typeof(MiniGamePeopleSpace)) as MiniGamePeopleSpace;
        if (people != null) people.Sns = sns;
        // The keypad lies on the D room PC and shows with it.
        if (people != null) people.transform.parent = chapter.DRoomPC.transform;
        if (people != null) people.GetComponent<UIPanel>().alpha = 1f;

        // The D ending popup (11), closed by its button once typed; the popups before it are the rooms'.
        PopupManager popups = (PopupManager)Build.Find(typeof(PopupManager));
        if (popups.Popup.Length < 12) System.Array.Resize(ref popups.Popup, 12);
        if (popups.Popup[11] == null)
        {
            UIPanel p = popups.Popup[11] = Build.Hidden(Build.Make<UIPanel>("4604_1", root));
            PopupControl control = p.gameObject.AddComponent<PopupControl>();
            control.Page = new GameObject[0];
            control.Navi = new UISprite[0];
            control.CloseBtn = ButtonMessage.Add(Build.Button<UISprite>("CloseBtn", p.gameObject).gameObject, p.gameObject, "Close");
            control.CloseBtn.SetActive(false);
            control.module = p.gameObject.AddComponent<TypingEffectModule>();
            control.module.control = control;
            // The hidden ending's title and description lie on its popup; a button shows the description.
            HiddenEndingProcess ending = (HiddenEndingProcess)Build.Find(typeof(HiddenEndingProcess));
            ending.transform.parent = p.transform;
            Build.OnClick(Build.Button<UISprite>("DescriptionBtn", ending.gameObject), ending.ShowDescription);
        }
    }
}

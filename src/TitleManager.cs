/*
 * Drives the title screen. Awake sets the resolution and a date stamp. Start restores the sound
 * toggles from PlayerPrefs and, when online, Connect fetches a JSON file. Its version and
 * localized notice decide whether the update panel, the notice panel or neither appears, and each
 * can be suppressed for the day through a stored stamp. Move and Reposition slide the base and
 * added panels with paired tweens, and Move may grey out the title buttons once until Reset fades
 * them back. The other methods handle panels, sound, leaderboard and achievements, and send
 * ThrowData events on quit, pause and resume.
 */
using UnityEngine;
using System.Collections;

public class TitleManager : MonoBehaviour {

    #region singleton
    static TitleManager _instance;
    public static TitleManager instance { get { return _instance; } set { _instance = value; } }
    #endregion

    // The update and notice server; the scene sets it, as an inspector value.
    public string path = "http://game.vilavistudio.example/Game/Madness/server.json";
    /// <summary>
    /// Date stamp as month*100+day, so 14 March gives 314. It carries no year, so the same day a
    /// year later matches a stored stamp.
    /// </summary>
    int time;
    SimpleJSON.JSONNode node;
    int version;
    string notice;

    bool pass = true;
    
    public UIPanel ExitPanel;

    public UIPanel OptionPanel;

    public UISprite sfxOnOff;
    public UISprite bgmOnOff;

    public UIPanel UpdatePanel;
    public UIPanel NoticePanel;
    public UILabel NoticeLabel;
    public GameObject UpdateCheck;
    public GameObject NoticeCheck;

    public TweenPosition BasePanel;
    public TweenPosition AddPanel;
    private float xPosition;
    
    public GameObject achievementIcon;
    public GameObject langSelector;

    public AchievementManager _achievementManager;

    public UISprite startBtn;
    public UISprite continueBtn;
    public UISprite hiddenBtn;

    /// <summary>
    /// Starting grey level for the hidden-button fade in Show.
    /// </summary>
    float colorValue = 0.5f;

    /// <summary>
    /// Set by Move when it greys out the buttons; Reset checks it to decide whether to fade them
    /// back.
    /// </summary>
    bool closeHiddenFlag;

    /// <summary>
    /// 0 while the base panel is in view and 1 after Move slides in the added panel; read through
    /// ReturnLevel.
    /// </summary>
    int level;

    private void Awake() {
        _instance = this;
        Screen.SetResolution(720, 1280, true);
        time =  System.DateTime.Now.Month * 100 + System.DateTime.Now.Day;
        // The slide distance matches the 720-pixel width set just above.
        xPosition = 720;
    }

	private void Start ()
	{
        // Seeding both stamps with 0 allows the prompts on first run, since a real stamp is at
        // least 101.
        if (!PlayerPrefs.HasKey("UpdateCheckTime")) {
            PlayerPrefs.SetInt("UpdateCheckTime", 0);
            PlayerPrefs.SetInt("NoticeCheckTime", 0);
        }

        // A stored 1 means muted; a missing key reads as 0, so sound starts on.
        if (PlayerPrefs.GetInt("sfx") == 1)
        {
            EffectSoundControl.instance.Mute();
            sfxOnOff.spriteName = "SoundOffSprite";
            EffectSoundManager.instance.sources.enabled = false;
        }
        else {
            EffectSoundControl.instance.Play();
            sfxOnOff.spriteName = "SoundOnSprite";
            EffectSoundManager.instance.sources.enabled = true;
        }
        if (PlayerPrefs.GetInt("bgm") == 1)
        {
            EffectSoundManager.instance.bgmSources.enabled = false;
            bgmOnOff.spriteName = "SoundOffSprite";
        }
        else 
        {
            bgmOnOff.spriteName = "SoundOnSprite";
            EffectSoundManager.instance.bgmSources.enabled = true;
        }
        // Started by name. The check waits a frame and only then fetches server data.
        StartCoroutine("InternetCheck");
	}
    bool slideLocked; 
    /// <summary>
    /// Clears the slideLocked guard and, if Move hid the title buttons, fades them back in.
    /// </summary>
    public void Reset() {
        slideLocked = false;
        if(closeHiddenFlag){  //히든버튼이 가려저있는 경우
            StartCoroutine(Show());
        }
    }
    public void Move()
    {
        if (slideLocked) return;

        // The ViewOpenD flag limits this to the first Move after all three profiles exceed 99. The
        // buttons stay grey and unclickable until Reset runs Show.
        if(PlayerPrefs.GetInt("AProfilePercent") > 99 &&
            PlayerPrefs.GetInt("BProfilePercent") > 99 &&
            PlayerPrefs.GetInt("CProfilePercent") > 99 &&
            PlayerPrefs.GetInt("ViewOpenD") == 0)
        {
            PlayerPrefs.SetInt("ViewOpenD", 1);
            startBtn.color = Color.gray;
            startBtn.GetComponent<BoxCollider>().enabled = false;
            continueBtn.color = Color.gray;
            continueBtn.GetComponent<BoxCollider>().enabled = false;
            hiddenBtn.color = Color.gray;
            hiddenBtn.GetComponent<BoxCollider>().enabled = false;

            closeHiddenFlag = true;
        }
        
        level = 1;
        // The base panel slides from 0 to -720 while the added panel slides from 720 to 0.
        // ResetToBeginning followed by enabling replays each tween from its new start.
        BasePanel.from = Vector2.zero;
        BasePanel.to = new Vector2(-xPosition, 0);

        AddPanel.from = new Vector2(xPosition, 0);
        AddPanel.to = Vector2.zero;

        AddPanel.ResetToBeginning();
        BasePanel.ResetToBeginning();

        AddPanel.enabled = true;
        BasePanel.enabled = true;
    }
    public void Reposition()
    {
        if (slideLocked) return;
        // Mirrors Move: the tweens swap direction so the base panel returns.
        level = 0;
        BasePanel.to = Vector2.zero;
        BasePanel.from = new Vector2(-xPosition, 0);

        AddPanel.to = new Vector2(xPosition, 0);
        AddPanel.from = Vector2.zero;

        BasePanel.ResetToBeginning();
        AddPanel.ResetToBeginning();

        BasePanel.enabled = true;
        AddPanel.enabled = true;
    }

    void SetUpdatePanel()
    {
        // If the update prompt was dismissed today with the box ticked, go straight to the notice.
        // Otherwise the update panel shows, and the notice follows when that panel is hidden.
        if (PlayerPrefs.GetInt("UpdateCheckTime") == time)
        {
            SetNoticePanel();
        }
        else
        {
            ShowUpdatePanel();          
        }       
    }
    void SetNoticePanel()
    {
        if (PlayerPrefs.GetInt("NoticeCheckTime") == time)
        {

        }
        else
        {
           
            // The text "null" from the server means there is no notice to show.
            if (notice != "null")
            {
                ShowNoticePanel();
                
            }
        }
    }
    public int ReturnLevel() {
        return level;
    }

    IEnumerator InternetCheck() {
        yield return new WaitForEndOfFrame();
        // When offline, nothing is fetched and neither panel appears.
        if (Application.internetReachability == NetworkReachability.NotReachable)
        {
            pass = true;
            print("internet not ok");
        }
        else
        {
            StartCoroutine(Connect());
            print("interent ok");
        }
    }
    IEnumerator Connect()
    {
        WWW www = new WWW(path);
        yield return www;
        // A failed request is only logged, so no panel appears.
        if (www.error != null)
        {
            print("www : " + www.error);
        }
        else
        {
            node = SimpleJSON.JSONNode.Parse(www.text);
            // int.Parse throws if androidversion is not an integer, which ends this coroutine
            // before any panel is shown.
            version = int.Parse((string)node["androidversion"]);
            
            // Only the Korean setting gets the kr text; Japanese and English both get en.
            if (PlayerPrefs.GetString("Language") == "한국어")
            {
                notice = (string)node["androidnotice"]["kr"];
                print("kr");
            }
            else
            {
                notice = (string)node["androidnotice"]["en"];
                print("en");
            }

            // A server version above the built-in Version.version leads to the update prompt;
            // otherwise only the notice is considered.
            if (Version.version < version)
            {
                SetUpdatePanel();
            }
            else
            {
                if (notice != "null")
                {

                    SetNoticePanel();
                }
            }
        }
    }
    /// <summary>
    /// Fades the hidden button from grey 0.5 to 1 in steps of 0.0025, which takes about 200 frames.
    /// It then re-enables the buttons; Continue is re-enabled only if a "State" save key exists.
    /// </summary>
    IEnumerator Show()
    {
        while (colorValue<1)
        {
            colorValue += 0.0025f;
            hiddenBtn.color = new Color(colorValue, colorValue, colorValue);
            yield return new WaitForEndOfFrame();
        }
        yield return new WaitForSeconds(0.5f);
        startBtn.color = Color.white;
        startBtn.GetComponent<BoxCollider>().enabled = true;
        hiddenBtn.color = Color.white;
        hiddenBtn.GetComponent<BoxCollider>().enabled = true;
        closeHiddenFlag = false;
        if (PlayerPrefs.HasKey("State"))
        {
            continueBtn.color = Color.white;
            continueBtn.GetComponent<BoxCollider>().enabled = true;
        }
    }
    void ShowUpdatePanel()
    {
        UpdatePanel.alpha = 1;
    }
   
    void ShowNoticePanel()
    {
        NoticeLabel.text = notice;
        print("2 notice : " + notice);
        NoticePanel.alpha = 1;
    }
    /// <summary>
    /// A ticked box stores today, which suppresses the prompt until the date changes; an unticked
    /// box stores 0. The notice is then shown in turn, unless it was dismissed today.
    /// </summary>
    public void HideUpdatePanel()
    {       
        if (UpdateCheck.activeSelf)
        {
            PlayerPrefs.SetInt("UpdateCheckTime", time);
        }
        else 
        {
            PlayerPrefs.SetInt("UpdateCheckTime", 0);
        }
        UpdatePanel.alpha = 0;
        if (notice != "null")
        {          
            SetNoticePanel();
        }
    }
    public void HideNoticePanel()
    {
            // Stores today when NoticeCheck is inactive and 0 when it is active. SetNoticePanel
            // skips the notice for the rest of any day whose stamp matches.
            if (!NoticeCheck.activeSelf)
            {
                PlayerPrefs.SetInt("NoticeCheckTime", time);
            }
            else
            {
                PlayerPrefs.SetInt("NoticeCheckTime", 0);
            }
            
        NoticePanel.alpha = 0;
    }
    public void ConnectUpdatePage()
    {
        // Runs first so the tick state is saved and the notice may be queued before the URL opens.
        HideUpdatePanel();
        Application.OpenURL("https://play.google.com/store/apps/details?id=com.galvoro.madness");
    }
    public void GameStart()
    {
        GlobalMethod.instance.MoveNextScene();
    }

    public void ShowExitPanel()
    {
        ExitPanel.alpha = 1;
    }
    public void HideExitPanel()
    {
        ExitPanel.alpha = 0;
    }
    public void Exit()
    {
        // The event is sent before Application.Quit ends the app.
        GAv3Control.instance.ThrowData("User clicked Quit Btn");
        Application.Quit();
    }

    public void ShowOptionPanel()
    {
        OptionPanel.alpha = 1;
    }
    public void HideOptionPanel()
    {
        OptionPanel.alpha = 0;
    }

    public void ClickSFXBtn()
    {
        // Toggles between 0 (on) and 1 (off); Start restores the stored value on the next launch.
        if (PlayerPrefs.GetInt("sfx") == 0)
        {
            PlayerPrefs.SetInt("sfx", 1);
            sfxOnOff.spriteName = "SoundOffSprite";
            EffectSoundManager.instance.sources.enabled = false;
            EffectSoundControl.instance.Mute();
        }
        else
        {
            PlayerPrefs.SetInt("sfx", 0);
            sfxOnOff.spriteName = "SoundOnSprite";
            EffectSoundManager.instance.sources.enabled = true;
            EffectSoundControl.instance.Play();
        }
    }public void ClickBGMBtn()
    {
        if (PlayerPrefs.GetInt("bgm") == 0)
        {
            PlayerPrefs.SetInt("bgm", 1);
            bgmOnOff.spriteName = "SoundOffSprite";
            EffectSoundManager.instance.bgmSources.enabled = false;
        }
        else {
            PlayerPrefs.SetInt("bgm", 0);
            bgmOnOff.spriteName = "SoundOnSprite";
            EffectSoundManager.instance.bgmSources.enabled = true;
        }
    }
    public void ClickUpdateCheckBtn()
    {
       
        // Ticking stores today at once. Unticking only hides the tick, and HideUpdatePanel then
        // writes 0.
        if (UpdateCheck.activeSelf)
        {
            UpdateCheck.SetActive(false);

        }
        else
        {
            UpdateCheck.SetActive(true);
            PlayerPrefs.SetInt("UpdateCheckTime", time);
        }

    }public void ClickNoticeCheckBtn()
    {

        if (NoticeCheck.activeSelf)
        {
            NoticeCheck.SetActive(false);

        }
        else
        {
            NoticeCheck.SetActive(true);
        }

    }
	public void Login()
	{
		MadnessLeaderBoardControl.instance.Login();
	}
	public void OpenLeaderboard()
	{
		MadnessLeaderBoardControl.instance.OpenLeaderboard();
	}
	public void OpenAchievement()
	{
		// Without a logged-in session the achievement view is not opened; Login is called instead.
		if(MadnessLeaderBoardControl.instance == null)
		{
			print("MadnessLeaderBoardControl is null");
			return;
		}
		if(MadnessLeaderBoardControl.instance.isLogin)
		{
			MadnessLeaderBoardControl.instance.OpenAchievement();
		}
		else 
		{
			MadnessLeaderBoardControl.instance.Login();
		}
	}
	/// <summary>
	/// Set on pause so that a resume event is sent only after a recorded pause.
	/// </summary>
	bool bPaused;
	
    private void OnApplicationPause(bool pause)
    {
        if (pause)
        {
            bPaused = true;
            GAv3Control.instance.ThrowData("App Pause");
        }
        else
        {
            if (bPaused)
            {
                bPaused = false;
                GAv3Control.instance.ThrowData("App Resume");
            }
        }
    }

    private void OnApplicationQuit()
    {
        GAv3Control.instance.ThrowData("App Quit");
    }
}

/*
 * Acts as the scene's central hub: a static instance exposes the sub-managers, the option panel
 * and the sound toggles. Awake restores saved inventory and map state when a State key exists,
 * then starts the chapter coroutine; Start applies stored sfx and bgm choices, which the click
 * handlers flip and persist. NextProcess and WriteProfile advance the story by sending
 * StartProcess to this object's components.
 */
using UnityEngine;

public class GameManager : MonoBehaviour
{
    private static GameManager _instance;
    public GuideMessageManager _guideMessageManager;
    public SystemMessageManager _systemMessageManager;
    public InventoryManager _inventoryManager;
    public MapManager _mapManager;
    public DialogDataLoader _dialogManager;
    public InformationManager _informationManager;
    public PopupManager _popupManager;
    public AchievementManager _achievementManager;

    private bool isCameraLock;

    public UIPanel optionPanel;
    public UISprite sfxOnOff;
    public UISprite bgmOnOff;

    public static GameManager instance
    {
        get
        {
            return _instance;
        }

        set
        {
            _instance = value;
        }
    }

    private void Awake()
    {
        _instance = this;

        bool isLoaded;
        if (PlayerPrefs.HasKey("State"))
        {
            isLoaded = true;
            // Inventory and map load before the chapter coroutine starts, and the coroutine
            // receives isLoaded to know whether saved state exists.
            instance._inventoryManager.Load();
            instance._mapManager.Load();
        }
        else
        {
            isLoaded = false;
        }

        // Chapter1Control.instance must already be assigned when this Awake runs, or this line
        // throws.
        StartCoroutine(Chapter1Control.instance.Chapter1Start(isLoaded));
    }

    private void Start()
    {
        // A stored 1 means sound off; a missing key reads as 0, so a fresh install starts with
        // effects on.
        if (PlayerPrefs.GetInt("sfx") == 1)
        {
            sfxOnOff.spriteName = "SoundOffSprite";
            // Effects are silenced two ways: the shared effect source is disabled and the child
            // click players are muted.
            EffectSoundManager.instance.sources.enabled = false;
            EffectSoundControl.instance.Mute();
        }
        else
        {
            sfxOnOff.spriteName = "SoundOnSprite";
            EffectSoundManager.instance.sources.enabled = true;
            EffectSoundControl.instance.Play();
        }

        if (PlayerPrefs.GetInt("bgm") == 1)
        {
            bgmOnOff.spriteName = "SoundOffSprite";
            EffectSoundManager.instance.bgmSources.enabled = false;
        }
        else
        {
            bgmOnOff.spriteName = "SoundOnSprite";
            EffectSoundManager.instance.bgmSources.enabled = true;
        }
    }

    public void Pause()
    {
        optionPanel.alpha = 1f;
    }

    public void Resume()
    {
        optionPanel.alpha = 0f;
    }

    public void GameFinish()
    {
        GlobalMethod.instance.MovePrevScene();
    }

    public void WriteProfile()
    {
        // Goes through the shared instance, which is this object when only one manager exists.
        // The diary's new page writes only at step 2005, once its first close has moved the story
        // and the guitar is cleared (a first reading after the guitar moves it by that close,
        // PopupControl.Close).
        if (Chapter1Control.instance.state == 2005 && PlayerPrefs.GetInt("WriteDDiary") == 1
            && PlayerPrefs.GetInt("ClearMiniGameGuitar") == 1) instance.NextProcess();
    }

    public void CameraLock()
    {
        isCameraLock = true;
    }

    public void CameraUnLock()
    {
        isCameraLock = false;
    }

    /// <summary>
    /// Reports the lock set by CameraLock and cleared by CameraUnLock; it starts false.
    /// </summary>
    public bool ReturnCameraLock()
    {
        return isCameraLock;
    }

    public void ClickSFXBtn()
    {
        // Toggles the stored flag: 0 becomes 1 (off), any other value becomes 0 (on), and the
        // sprite and sources follow.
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
    }

    public void ClickBGMBtn()
    {
        if (PlayerPrefs.GetInt("bgm") == 0)
        {
            PlayerPrefs.SetInt("bgm", 1);
            bgmOnOff.spriteName = "SoundOffSprite";
            EffectSoundManager.instance.bgmSources.enabled = false;
        }
        else
        {
            PlayerPrefs.SetInt("bgm", 0);
            bgmOnOff.spriteName = "SoundOnSprite";
            EffectSoundManager.instance.bgmSources.enabled = true;
        }
    }

    public void NextProcess()
    {
        // Reaches every component on this object that defines StartProcess; finding none is not an
        // error.
        gameObject.SendMessage("StartProcess", SendMessageOptions.DontRequireReceiver);
    }
}

/*
 * Tracks a two-layer hidden-object search. Each MiniGameFindBlock click calls an m method, which
 * lowers that item's count and its layer total; the matching Refresh method then rewrites the
 * label and greys it at zero. When all five layer-one finds are done, layer 0's fade starts and
 * the layer-two labels appear. When all ten layer-two finds are done, layer 1's fade starts and
 * the poison label appears. Finding the poison starts ClearProcess, which stores the clear, swaps
 * information entries, sets a chapter state for the route and closes the panel.
 */
using UnityEngine;
using System.Collections;
using DarkTonic.MasterAudio;

public class MiniGameFind : MonoBehaviour {

    public TweenAlpha[] layer;

    public UISprite Layer3Sprite;

    public UILabel ShoesLabel;
    public UILabel LabelLabel;
    public UILabel MaskLabel;
    public UILabel ToyLabel;
    public UILabel GirlLabel;
    public UILabel BirdLabel;
    public UILabel PoisonLabel;
    public UILabel AirLabel;
    public UILabel BugLabel;

    private int shoesCount = 2;
    private int labelCount = 2;
    private int maskCount = 1;

    /// <summary>
    /// Shoes 2 + labels 2 + mask 1; it reaches zero when every layer-one item is found.
    /// </summary>
    private int Layer1Count = 5;

    private int toyCount = 5;
    private int girlCount = 2;
    private int birdCount = 1;
    private int bugCount = 1;
    private int poisonCount = 1;
    private int airCount = 1;

    /// <summary>
    /// Toys 5 + ladies 2 + bird 1 + bug 1 + airplane 1.
    /// </summary>
    private int Layer2Count = 10;

    /// <summary>
    /// Sets the starting label text. The counts are all above zero here, so no layer opens and the
    /// poison does not trigger the clear.
    /// </summary>
    void Start() {
        RefreshShoesCount();
        RefreshGirlCount();
        RefreshLabelCount();
        RefreshMaskCount();
        RefreshPoisonCount();
        RefreshBirdCount();
        RefreshToyCount();
        RefreshBugCount();
        RefreshAirPlane();
    }

    public void Close() {
        GameManager.instance.CameraUnLock();
        GetComponent<UIPanel>().alpha = 0;
    }

    /// <summary>
    /// Example: 2 shows the name with " X 2", one find shows " X 1", and 0 shows the plain name in
    /// grey.
    /// </summary>
    void RefreshShoesCount() {
        ShoesLabel.text = Localization.Get("Find_Shoes") + " X " + shoesCount;

        if (shoesCount == 0) {
            ShoesLabel.text = Localization.Get("Find_Shoes");
            ShoesLabel.color = Color.gray;
        }
        CountLayer1();
    }

    void RefreshLabelCount() {
        LabelLabel.text = Localization.Get("Find_Label") + " X " + labelCount;

        if (labelCount == 0) {
            LabelLabel.text = Localization.Get("Find_Label");
            LabelLabel.color = Color.gray;
        }
        CountLayer1();
    }

    void RefreshMaskCount() {
        MaskLabel.text = Localization.Get("Find_Mask");

        if (maskCount == 0) {
            MaskLabel.color = Color.gray;
        }
        CountLayer1();
    }

    void RefreshToyCount() {
        ToyLabel.text = Localization.Get("Find_Matro") + " X " + toyCount;

        if (toyCount == 0) {
            ToyLabel.text = Localization.Get("Find_Matro");
            ToyLabel.color = Color.gray;
        }
        CountLayer2();
    }

    void RefreshGirlCount() {
        GirlLabel.text = Localization.Get("Find_Lady") + " X " + girlCount;

        if (girlCount == 0) {
            GirlLabel.text = Localization.Get("Find_Lady");
            GirlLabel.color = Color.gray;
        }
        CountLayer2();
    }

    void RefreshBirdCount() {
        BirdLabel.text = Localization.Get("Find_Bird");

        if (birdCount == 0) {
            BirdLabel.color = Color.gray;
        }
        CountLayer2();
    }

    void RefreshAirPlane() {
        AirLabel.text = Localization.Get("Find_Air");

        if (airCount == 0) {
            AirLabel.color = Color.gray;
        }
        CountLayer2();
    }

    void RefreshBugCount() {
        BugLabel.text = Localization.Get("Find_Bug");

        if (bugCount == 0) {
            BugLabel.color = Color.gray;
        }
        CountLayer2();
    }

    void RefreshPoisonCount() {
        PoisonLabel.text = Localization.Get("Find_Poison");

        if (poisonCount == 0) {
            PoisonLabel.color = Color.gray;
            StartCoroutine(ClearProcess());
        }
    }

    public void mShoes() {
        shoesCount--;
        Layer1Count--;
        RefreshShoesCount();
    }

    public void mLabel() {
        labelCount--;
        Layer1Count--;
        RefreshLabelCount();
    }

    public void mMask() {
        maskCount--;
        Layer1Count--;
        RefreshMaskCount();
    }

    public void mToy() {
        toyCount--;
        Layer2Count--;
        RefreshToyCount();
    }

    public void mGirl() {
        girlCount--;
        Layer2Count--;
        RefreshGirlCount();
    }

    public void mBug() {
        bugCount--;
        Layer2Count--;
        RefreshBugCount();
    }

    public void mBird() {
        birdCount--;
        Layer2Count--;
        RefreshBirdCount();
    }

    /// <summary>
    /// The poison changes no layer total; finding it alone triggers the clear.
    /// </summary>
    public void mPoison() {
        poisonCount--;
        RefreshPoisonCount();
    }

    /// <summary>
    /// The airplane count is set to 0 rather than lowered, but Layer2Count still drops by one on
    /// each call.
    /// </summary>
    public void mAir() {
        airCount = 0;
        Layer2Count--;
        RefreshAirPlane();
    }

    /// <summary>
    /// Tests for exactly zero, so it acts on each call made while the total is zero.
    /// </summary>
    void CountLayer1() {
        if (Layer1Count == 0) {
            layer[0].enabled = true;

            ToyLabel.gameObject.SetActive(true);
            GirlLabel.gameObject.SetActive(true);
            BirdLabel.gameObject.SetActive(true);
            BugLabel.gameObject.SetActive(true);
            AirLabel.gameObject.SetActive(true);
        }
    }

    void CountLayer2() {
        if (Layer2Count == 0) {
            layer[1].enabled = true;
            PoisonLabel.gameObject.SetActive(true);
        }
    }

    /// <summary>
    /// If no route flag is set, the chapter state stays unchanged before NextProcess runs.
    /// </summary>
    IEnumerator ClearProcess() {
        PlayerPrefs.SetInt("ClearMiniGameFind", 1);
        GameManager.instance._informationManager.UnactiveInformation("4912");
        GameManager.instance._informationManager.ActiveInformation("4910");
        yield return new WaitForSeconds(0.5f);

        EffectSoundManager.instance.PlaySound(EffectSound.MiniGameClear);

        if (PlayerPrefs.GetInt("ARoute") == 1){
            Chapter1Control.instance.state = 204;
        }
        else if (PlayerPrefs.GetInt("BRoute") == 1) {
            Chapter1Control.instance.state = 308;
        }
        else if (PlayerPrefs.GetInt("CRoute") == 1) {
            Chapter1Control.instance.state = 405;
        }

        yield return new WaitForSeconds(1f);

        GameManager.instance.NextProcess();

        Close();
    }
}

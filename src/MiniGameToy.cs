/*
 * A swap puzzle driven by MiniGameToyBlock: select one block, then click another to exchange their
 * sprite names. After each swap, Decide checks the first five blocks. When all of them match, it
 * records the clear, marks the information entries and hides the panel after one second.
 */
using UnityEngine;
using System.Collections;


public class MiniGameToy : MonoBehaviour
{
  public UISprite[] blocks;
  public bool isSelect;
  bool isComplete;
  int prev;
  string storeName;

  Vector3 change;
  

  void Start()
  {
    isComplete = false;
    isSelect = false;
    change = new Vector3(1.2f, 1.2f, 1.2f);

  }

  /// <summary>
  /// storeName holds the first block's sprite from Select, so the two names trade places, and the
  /// first block's enlarged scale is undone.
  /// </summary>
  public void Swap(int i)
  {
    blocks[prev].spriteName = blocks[i].spriteName;
    blocks[i].spriteName = storeName;
    blocks[i].MakePixelPerfect();
    blocks[prev].transform.localScale = Vector3.one;
    blocks[prev].MakePixelPerfect();
    isSelect = false;

    Decide();
  }

  void Decide()
  {
    int count = 0;

    // A block is in place when its object name equals its sprite name minus the first two
    // characters; for example, object "4" matches a sprite named with any two characters followed
    // by "4".
    for(int i = 0; i < 5; ++i)
    {
      if(blocks[i].gameObject.name == blocks[i].GetComponent<UISprite>().spriteName.Substring(2))
        count++;
    }

    if(count == 5)
    {

      StartCoroutine(ClearProcess());
    }

  }

  IEnumerator ClearProcess()
  {
    PlayerPrefs.SetInt("SetCFactTemp7", 1);
    isComplete = true;
    GameManager.instance._informationManager.UnactiveInformation("4500");
    GameManager.instance._informationManager.ActiveInformation("4517");
    PlayerPrefs.SetInt("ClearMiniGameToy", 1);
    EffectSoundManager.instance.PlaySound(EffectSound.MiniGameClear);
    yield return new WaitForSeconds(1.0f);
    Hide();

  }

  public void Select(int i)
  {
    prev = i;
    storeName = blocks[prev].spriteName;
    isSelect = true;
    blocks[prev].transform.localScale = change;
  }

  /// <summary>
  /// Deselects the block. It is ignored after completion, and prev stays -1 until the next Select.
  /// </summary>
  public void Reset()
  {
    if(isComplete) { return; }
    blocks[prev].transform.localScale = Vector3.one;
    prev = -1;
    isSelect = false;
  }
  public int ReturnPrevValue()
  {
    return prev;
  }
  public void Show()
  {
    GameManager.instance.CameraLock();
    GetComponent<UIPanel>().alpha = 1.0f;
    if(PlayerPrefs.GetInt("ShowMiniGameSortInformation") == 0)
    {
        StartCoroutine(Description());
    }
  }

    IEnumerator Description()
    {
        yield return new WaitForEndOfFrame();
        GameManager.instance._systemMessageManager.Init("MiniGameSortInformation1", false, null);
        PlayerPrefs.SetInt("ShowMiniGameSortInformation", 1);
    }

  public void Hide()
  {
    GameManager.instance.CameraUnLock();
    GetComponent<UIPanel>().alpha = 0.0f;
  }



}

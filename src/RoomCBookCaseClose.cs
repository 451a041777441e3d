/*
 * Hides the panel. For the object named PC, once WriteDiary is set, it also advances the game
 * process, but only the first time.
 */
using UnityEngine;

public class RoomCBookCaseClose : MonoBehaviour
{
    public void Hide()
    {
         GetComponent<UIPanel>().alpha = 0.0f;
        if(gameObject.name == "PC" && PlayerPrefs.GetInt("WriteDiary") == 1 && PlayerPrefs.GetInt("ReadDDiaryOnce") == 0)
        {
            PlayerPrefs.SetInt("ReadDDiaryOnce", 1);
            GameManager.instance.NextProcess();
        }

        
    }
}

/*
 * Checks a ten-digit code entered one digit at a time. Each digit is stored in answer and its
 * label shows an asterisk, and once every label is filled Decide compares the entry with
 * correctAnswer. A full match shows the Sns panel and hides both this panel and the room PC; a
 * wrong code stays filled until Erase.
 */
using UnityEngine;

public class MiniGamePeopleSpace : MonoBehaviour {

    public int[] correctAnswer;
    public int[] answer;
    int level;
    public UILabel[] label;
    int count;

    public UIPanel Sns;

    void Start () {
        count = level = 0;

        // Start fills indices 0 to 9, so label needs at least ten entries.
        correctAnswer = new int[label.Length];
        answer = new int[label.Length];

        correctAnswer[0] = 4;
        correctAnswer[1] = 0;
        correctAnswer[2] = 1;
        correctAnswer[3] = 3;
        correctAnswer[4] = 2;
        correctAnswer[5] = 0;
        correctAnswer[6] = 4;
        correctAnswer[7] = 2;
        correctAnswer[8] = 1;
        correctAnswer[9] = 3;
	}

    public void InputPassword(int i) {
        if (level >= label.Length) {
            return;
        }

        answer[level] = i;
        label[level].text = "*";

        level++;

        if (level >= label.Length) {
            Decide();
        }
    }

    public void Erase() {
        // From a full entry, Erase blanks the last label and puts the cursor on it; otherwise it
        // steps back one place, stopping at 0.
        if (level >= label.Length) {
            label[label.Length - 1].text = "_";
            level = label.Length - 1;
        } else {
            level--;

            if (level < 0) {
                level = 0;
            }

            label[level].text = "_";
        }
    }

    void Decide() {
        count = 0;

        for (int i = 0; i < label.Length; ++i) {
            if (answer[i] == correctAnswer[i]) {
                count++;
            }
        }

        // With ten labels, this needs every digit to match.
        if (count >= 10) {
            Sns.alpha = 1;
            Chapter1Control.instance.DRoomPC.alpha = 0;
            gameObject.GetComponent<UIPanel>().alpha = 0;
        }
    }
}

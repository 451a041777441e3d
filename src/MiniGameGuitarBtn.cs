using UnityEngine;

public class MiniGameGuitarBtn : MonoBehaviour {
    bool isClicked;

    public int btnNumber;
    public MiniGameGuitar master;
    bool b;

    public MiniGameGuitarNode node;

    public void ClickBtn() {
        // Reads nodes[master.inputLevel] without a bounds check, so a click after the last note
        // goes past the end of nodes.
        print("num : " + btnNumber + " / level  : " + master.nodes[master.inputLevel] + " input : " + master.inputLevel);

        master.Decide(master.nodes[master.inputLevel], btnNumber);
    }

    public void SetNode(MiniGameGuitarNode n) {
        b = true;
        node = n;
    }

    public void DisalbeNode() {
        b = false;
        node = null;
    }
}

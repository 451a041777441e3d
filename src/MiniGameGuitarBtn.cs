using UnityEngine;

public class MiniGameGuitarBtn : MonoBehaviour {
    bool isClicked;

    public int btnNumber;
    public MiniGameGuitar master;
    bool hasNode;

    public MiniGameGuitarNode node;

    public void ClickBtn() {
        // A click after the last note has no note to read in nodes and is let go.
        if (master.inputLevel >= master.nodes.Length) {
            return;
        }
        print("num : " + btnNumber + " / level  : " + master.nodes[master.inputLevel] + " input : " + master.inputLevel);

        master.Decide(master.nodes[master.inputLevel], btnNumber);
    }

    public void SetNode(MiniGameGuitarNode n) {
        hasNode = true;
        node = n;
    }

    public void DisalbeNode() {
        hasNode = false;
        node = null;
    }
}

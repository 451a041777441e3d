/*
 * Passes a talk tap to MiniGameReceive.TalkJ, which confirms the current selection.
 */
using UnityEngine;

public class MiniGameReceiveTalkJ : MonoBehaviour {
	public MiniGameReceive master;

	public void Talk()
	{
		master.TalkJ();
	}
}

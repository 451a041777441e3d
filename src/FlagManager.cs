/*
 * Holds scene-wide boolean flags reachable through a static instance set in Awake.
 */
using UnityEngine;

public class FlagManager : MonoBehaviour
{
    private static FlagManager _instance;

    public bool isItemInput;
    public bool isItemDetailView;

    public bool isSystemMessageFlag;
    public bool isGuideMessageFlag;

    public bool[] inform;

    public static FlagManager instance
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

        // Replaces any array assigned in the inspector with a single false entry.
        inform = new bool[1];
    }
}

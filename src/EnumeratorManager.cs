using UnityEngine;

public enum InputMethod
{
    TextInput = 0,
    PopupInput = 1
}

/// <summary>
/// These values index effectSoundList, so adding or reordering entries needs the clip array changed
/// in the same order.
/// </summary>
public enum EffectSound
{
    buttonEvent = 0,
    inventoryOn = 1,
    inventoryOpen = 2,
    messageAppear = 3,
    nextMessage = 4,
    messageClose = 5,

    dragItem = 6,
    dragFail = 7,
    moveMap = 8,
    openDoor = 9,
    clockAlarm = 10,

    getitem = 11,
    getClear = 12,
    gameClear = 13,
    gameFailed = 14,
    collectItem = 15,
}

public class EnumManager : MonoBehaviour {

}

/*
 * Declares the two input methods, text or popup, and an empty MonoBehaviour.
 */
using UnityEngine;

public enum InputMethod
{
    TextInput = 0,
    PopupInput = 1
}

public class EnumManager : MonoBehaviour {

}

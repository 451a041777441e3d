/*
 * Holds a compile-time version number, 1, with no runtime behaviour.
 */
using UnityEngine;

public class Version : MonoBehaviour {
	public const int version = 1;

}

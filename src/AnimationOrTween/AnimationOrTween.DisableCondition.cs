/*
 * Values line up with Direction's signs: -1 disables after reverse, 1 after forward, 0 never.
 */
using MiniJSON;
using UnityEngine;

namespace AnimationOrTween
{
	public enum DisableCondition
	{
		DisableAfterReverse = -1,
		DoNotDisable,
		DisableAfterForward
	}
}

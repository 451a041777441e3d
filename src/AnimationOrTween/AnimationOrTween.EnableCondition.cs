/*
 * Three enabling choices with implicit values 0, 1 and 2 in the listed order.
 */
using MiniJSON;
using UnityEngine;

namespace AnimationOrTween
{
	public enum EnableCondition
	{
		DoNothing,
		EnableThenPlay,
		IgnoreDisabledState
	}
}

/*
 * Transition direction for loads; Default is 0, followed by four screen directions.
 */
using UnityEngine;

public enum LoadingDirection
{
	Default,
	LeftToRight,
	RightToLeft,
	BottomToTop,
	TopToBottom
}

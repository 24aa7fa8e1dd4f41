/*
 * Playback direction, signed so that Reverse is -1, Forward +1 and Toggle zero.
 */
namespace AnimationOrTween
{
	public enum Direction
	{
		Reverse = -1,
		Toggle = 0,
		Forward = 1,
	}
}

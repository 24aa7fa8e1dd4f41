/*
 * Disable choice, signed to match Direction's -1 for Reverse and +1 for Forward.
 */
namespace AnimationOrTween
{
	public enum DisableCondition
	{
		DisableAfterReverse = -1,
		DoNotDisable = 0,
		DisableAfterForward = 1,
	}
}

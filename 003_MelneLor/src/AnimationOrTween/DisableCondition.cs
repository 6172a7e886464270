/*
 * Says when to disable after playing, using the same -1/0/1 signs as Direction's Reverse and
 * Forward.
 */
namespace AnimationOrTween
{
	public enum DisableCondition
	{
		DisableAfterReverse = -1,
		DoNotDisable = 0,
		DisableAfterForward = 1
	}
}

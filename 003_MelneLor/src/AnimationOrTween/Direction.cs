/*
 * Play direction as a signed value: Reverse is -1, Forward is 1, and Toggle is 0 between them.
 */
namespace AnimationOrTween
{
	public enum Direction
	{
		Reverse = -1,
		Toggle = 0,
		Forward = 1
	}
}

/*
 * Side values: Left 1, Right 2 and Both 3, which equals Left | Right; None is 0.
 */
namespace MelneLor
{
	public enum SideType : int
	{
		Left = 1,
		Right = 2,
		Both = 3,
		None = 0,
	}
}

/*
 * Horizontal alignment values 0 to 3; Left is 0, so it is the default value.
 */
namespace HTMLEngine
{
	public enum HorizontalAlign : int
	{
		Left = 0,
		Center = 1,
		Right = 2,
		Justify = 3
	}
}

/*
 * Vertical alignment values 0 to 2; Top is 0, so it is the default value.
 */
namespace HTMLEngine.Core
{
	internal enum VerticalAlign : int
	{
		Top = 0,
		Middle = 1,
		Bottom = 2
	}
}

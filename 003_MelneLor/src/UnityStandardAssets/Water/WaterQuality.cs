/*
 * Quality levels ordered by value: Low 0, then Medium 1, then High 2.
 */
namespace UnityStandardAssets.Water
{
	public enum WaterQuality : int
	{
		High = 2,
		Medium = 1,
		Low = 0
	}
}

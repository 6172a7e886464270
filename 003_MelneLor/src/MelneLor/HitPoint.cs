/*
 * Six hit points numbered 1 to 6; no member is 0, so the default value is unnamed.
 */
namespace MelneLor
{
	public enum HitPoint : int
	{
		Point1 = 1,
		Point2 = 2,
		Point3 = 3,
		Point4 = 4,
		Point5 = 5,
		Point6 = 6,
	}
}

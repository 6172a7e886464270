/*
 * Star levels 0 to 6, each equal to its star count.
 */
namespace MelneLor
{
	public enum StarLevel : int
	{
		Star0 = 0,
		Star1 = 1,
		Star2 = 2,
		Star3 = 3,
		Star4 = 4,
		Star5 = 5,
		Star6 = 6,
	}
}

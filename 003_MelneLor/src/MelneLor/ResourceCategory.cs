namespace MelneLor
{
	/// <summary>
	/// Category0 to Category9 equal their numbers 0 to 9.
	/// </summary>
	public enum ResourceCategory : int
	{
		Category0 = 0,
		Category1 = 1,
		Category2 = 2,
		Category3 = 3,
		Category4 = 4,
		Category5 = 5,
		Category6 = 6,
		Category7 = 7,
		Category8 = 8,
		Category9 = 9,
	}
}

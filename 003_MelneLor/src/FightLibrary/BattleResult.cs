/*
 * Battle outcomes stored as int; None is 0, the default value, and Error is 6.
 */
namespace FightLibrary
{
	public enum BattleResult : int
	{
		None = 0,
		Win = 1,
		Lose = 2,
		Draw = 3,
		Timeout = 4,
		Escape = 5,
		Error = 6,
	}
}

/*
 * Seventeen fight event kinds, Event0 to Event16, each equal to its own number.
 */
namespace FightLibrary
{
	public enum FightEventType : int
	{
		Event0 = 0,
		Event1 = 1,
		Event2 = 2,
		Event3 = 3,
		Event4 = 4,
		Event5 = 5,
		Event6 = 6,
		Event7 = 7,
		Event8 = 8,
		Event9 = 9,
		Event10 = 10,
		Event11 = 11,
		Event12 = 12,
		Event13 = 13,
		Event14 = 14,
		Event15 = 15,
		Event16 = 16,
	}
}

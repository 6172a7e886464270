/*
 * Frame sync states stored as ushort, so each fits in two bytes; the values run from None 0 to
 * Finished 6.
 */
namespace FightLibrary
{
	public enum FrameSyncState : ushort
	{
		None = 0,
		Waiting = 1,
		Loading = 2,
		Ready = 3,
		Running = 4,
		Paused = 5,
		Finished = 6,
	}
}

/*
 * Single hook, TimerUpdate, for objects that are driven by a timer.
 */
namespace LuaFramework
{
	public interface ITimerBehaviour
	{
		void TimerUpdate();
	}
}

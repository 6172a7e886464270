/*
 * Callback that takes no parameters and returns nothing.
 */
namespace MonoEX
{
	public delegate void TimerCallback();
}

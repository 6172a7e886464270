/*
 * Event operation: None, Add or Sub; None is 0, so it is the default value.
 */
namespace LuaInterface
{
	public enum EventOp : int
	{
		None = 0,
		Add = 1,
		Sub = 2
	}
}

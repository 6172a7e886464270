/*
 * Hook mask bits, each a power of two, so masks combine with OR; for example, CALL | LINE is 5.
 */
namespace LuaInterface
{
	public enum LuaMask : int
	{
		LUA_MASKCALL = 1,
		LUA_MASKRET = 2,
		LUA_MASKLINE = 4,
		LUA_MASKCOUNT = 8
	}
}

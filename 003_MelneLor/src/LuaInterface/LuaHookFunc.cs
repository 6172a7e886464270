/*
 * Hook callback that receives the Lua state pointer and the debug record by reference.
 */
using System;

namespace LuaInterface
{
	public delegate void LuaHookFunc(IntPtr L, ref Lua_Debug ar);
}

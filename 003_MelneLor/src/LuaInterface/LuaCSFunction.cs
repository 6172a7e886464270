/*
 * Function that takes a raw Lua state pointer and, by Lua convention, returns the number of
 * results it pushed.
 */
using System;

namespace LuaInterface
{
	public delegate int LuaCSFunction(IntPtr luaState);
}

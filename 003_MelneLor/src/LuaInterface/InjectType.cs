/*
 * Injection flags that combine with OR; for example, After | Before is 3.
 */
using System;

namespace LuaInterface
{
	[Flags]
	public enum InjectType : int
	{
		None = 0,
		After = 1,
		Before = 2,
		Replace = 4,
		ReplaceWithPreInvokeBase = 8,
		ReplaceWithPostInvokeBase = 16
	}
}

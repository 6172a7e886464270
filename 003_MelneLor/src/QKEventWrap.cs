/*
 * Registers QKEvent with the Lua state so scripts can call AddCallback and tostring on it; the
 * wrapper takes exactly three arguments (the event, any value, a Lua function) and pushes the
 * callback object it returns.
 */
using System;
using LuaInterface;

public class QKEventWrap
{
	public static void Register(LuaState L)
	{
		// Only what the entry script calls: a Lua callback added to an event.
		L.BeginClass(typeof(QKEvent), typeof(System.Object));
		L.RegFunction("AddCallback", AddCallback);
		L.RegFunction("__tostring", ToLua.op_ToString);
		L.EndClass();
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int AddCallback(IntPtr L)
	{
		try
		{
			ToLua.CheckArgsCount(L, 3);
			QKEvent obj = (QKEvent)ToLua.CheckObject<QKEvent>(L, 1);
			object arg0 = ToLua.ToVarObject(L, 2);
			LuaFunction arg1 = ToLua.CheckLuaFunction(L, 3);
			LuaEventCallback o = obj.AddCallback(arg0, arg1);
			ToLua.PushObject(L, o);
			return 1;
		}
		catch (Exception e)
		{
			return LuaDLL.toluaL_exception(L, e);
		}
	}
}

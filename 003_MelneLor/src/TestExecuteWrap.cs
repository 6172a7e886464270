/*
 * Registers TestExecute with Lua as a MonoBehaviour subclass and binds its Test method, equality
 * and string conversion. Each callback converts exceptions into Lua errors.
 */
using System;
using LuaInterface;

public class TestExecuteWrap
{
	public static void Register(LuaState L)
	{
		L.BeginClass(typeof(TestExecute), typeof(UnityEngine.MonoBehaviour));
		L.RegFunction("Test", Test);
		L.RegFunction("__eq", op_Equality);
		L.RegFunction("__tostring", LuaInterface.ToLua.op_ToString);
		L.EndClass();
	}

	[MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
	static int Test(IntPtr L)
	{
		try
		{
			// Exactly two stack values are required: the TestExecute instance at index 1 and the
			// string at index 2, as in obj:Test(str).
			ToLua.CheckArgsCount(L, 2);
			TestExecute obj = (TestExecute)ToLua.CheckObject<TestExecute>(L, 1);
			string arg0 = ToLua.CheckString(L, 2);
			obj.Test(arg0);
			// Test pushes no result, so zero return values are reported.
			return 0;
		}
		catch(Exception e)
		{
			return LuaDLL.toluaL_exception(L, e);
		}
	}

    [MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
    static int op_Equality(IntPtr L)
    {
        try
        {
            ToLua.CheckArgsCount(L, 2);
            UnityEngine.Object arg0 = (UnityEngine.Object)ToLua.ToObject(L, 1);
            UnityEngine.Object arg1 = (UnityEngine.Object)ToLua.ToObject(L, 2);
            // Compares through Unity's overloaded ==, so destroyed objects compare as null.
            bool o = arg0 == arg1;
            LuaDLL.lua_pushboolean(L, o);
            return 1;
        }
        catch (Exception e)
        {
            return LuaDLL.toluaL_exception(L, e);
        }
    }
}

/*
 * Exposes TestAnimator to Lua through ToLua. Register declares the class as a MonoBehaviour
 * subclass and binds equality, string conversion and the at field. Each callback reads its
 * arguments from the Lua stack and returns the number of values it pushed, and it turns any
 * exception into a Lua error.
 */
using System;
using LuaInterface;

public class TestAnimatorWrap
{
	public static void Register(LuaState L)
	{
		L.BeginClass(typeof(TestAnimator), typeof(UnityEngine.MonoBehaviour));


        L.RegFunction("__eq", op_Equality);
        L.RegFunction("__tostring", LuaInterface.ToLua.op_ToString);

        L.RegVar("at", get_at, set_at);
        L.EndClass();
	}

    [MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
    static int op_Equality(IntPtr L)
    {
        try
        {
            ToLua.CheckArgsCount(L, 2);
            UnityEngine.Object arg0 = (UnityEngine.Object)ToLua.ToObject(L, 1);
            UnityEngine.Object arg1 = (UnityEngine.Object)ToLua.ToObject(L, 2);
            // Uses UnityEngine.Object's overloaded ==, so a destroyed object compares equal to
            // null rather than being compared by reference alone.
            bool o = arg0 == arg1;
            LuaDLL.lua_pushboolean(L, o);
            return 1;
        }
        catch (Exception e)
        {
            return LuaDLL.toluaL_exception(L, e);
        }
    }

	[MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
    static int get_at(IntPtr L)
    {
        object o = null;

        try
        {
            // Stack index 1 is the TestAnimator instance; it is kept in o so the error handler can
            // report indexing a nil value.
            o = ToLua.ToObject(L, 1);
            TestAnimator obj = (TestAnimator)o;
            UnityEngine.Animator ret = obj.at;
            ToLua.PushSealed(L, ret);
            return 1;
        }
        catch (Exception e)
        {
            return LuaDLL.toluaL_exception(L, e, o, "attempt to index at on a nil value");
        }
    }

    [MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
    static int set_at(IntPtr L)
    {
        object o = null;

        try
        {
            o = ToLua.ToObject(L, 1);
            TestAnimator obj = (TestAnimator)o;
            // Argument 2 is checked against the Animator type before it is assigned.
            UnityEngine.Animator arg0 = (UnityEngine.Animator)ToLua.CheckObject(L, 2, typeof(UnityEngine.Animator));
            obj.at = arg0;
            // Returns 0 because a setter pushes no value back to Lua.
            return 0;
        }
        catch (Exception e)
        {
            return LuaDLL.toluaL_exception(L, e, o, "attempt to index at on a nil value");
        }
    }
}

/*
 * Lua bindings, in ToLua style, for the DoTween helpers. Register opens a Lua class for DoTween
 * and binds each name to a static wrapper. Each wrapper checks how many arguments are on the Lua
 * stack and converts them to C# types. It then calls the matching DoTween method, pushes any
 * result and returns the number of values pushed. Wrong argument counts raise a Lua error. Any
 * exception thrown during conversion or the call is turned into a Lua error by toluaL_exception
 * instead of escaping into native code.
 */
using System;
using DG.Tweening;
using LuaInterface;
using UnityEngine;

public class DoTweenWrap
{
	public static void Register(LuaState L)
    {
		// Every RegFunction call between BeginClass and EndClass is added to the DoTween class
		// table. Registering a new wrapper here is the only way Lua can see it.
		L.BeginClass(typeof(DoTween), typeof(System.Object));
		L.RegFunction("DORotate", DORotate);
		L.RegFunction("DOMove", DOMove);
		L.RegFunction("DOLocalRotate", DOLocalRotate);
		L.RegFunction("DOLocalMove", DOLocalMove);
		L.RegFunction("NewTweenSet", NewTweenSet);
		L.RegFunction("AddTweenCompleteEvent", AddTweenCompleteEvent);
		L.RegFunction("DoKill", DoKill);
		L.RegFunction("DoPause", DoPause);
		L.RegFunction("DoPlay", DoPlay);
		L.RegFunction("New", _CreateDoTween);
		// __tostring lets Lua print a DoTween instance.
		L.RegFunction("__tostring", ToLua.op_ToString);
		L.EndClass();
	}

	/// <summary>
	/// The attribute marks the method as a callback from native Lua, which ahead-of-time compiled
	/// builds need.
	/// </summary>
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int _CreateDoTween(IntPtr L)
	{
		try
        {
			int count = LuaDLL.lua_gettop(L);

			// DoTween.New accepts no arguments; passing any argument raises a Lua error.
			if (count == 0)
			{
				DoTween obj = new DoTween();
				ToLua.PushObject(L, obj);
				return 1;
			}
			else
			{
				// luaL_throw raises a Lua error with this message instead of returning a value.
				return LuaDLL.luaL_throw(L, "invalid arguments to ctor method: DoTween.New");
			}
		}
		catch(Exception e)
		{
			return LuaDLL.toluaL_exception(L, e);
		}
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int DORotate(IntPtr L)
	{
		try
		{
			// CheckArgsCount raises an error unless exactly four arguments are given.
			ToLua.CheckArgsCount(L, 4);
			// Lua stack indices start at 1, so argument n of the C# call is read from slot n.
			GameObject arg0 = (GameObject)ToLua.CheckObject(L, 1, typeof(GameObject));
			Vector3 arg1 = ToLua.ToVector3(L, 2);
			float arg2 = (float)LuaDLL.luaL_checknumber(L, 3);
			// The rotate mode comes in as a Lua number and is cast to int, so 1.7 becomes 1.
			int arg3 = (int)LuaDLL.luaL_checknumber(L, 4);
			Tween o = DoTween.DORotate(arg0, arg1, arg2, arg3);
			ToLua.PushObject(L, o);
			return 1;
		}
		catch (Exception e)
		{
			return LuaDLL.toluaL_exception(L, e);
		}
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int DOMove(IntPtr L)
	{
		try
		{
			int count = LuaDLL.lua_gettop(L);

			// Three arguments use the default Ease.Linear. A fourth argument picks the ease
			// instead.
			if (count == 3)
			{
				GameObject arg0 = (GameObject)ToLua.CheckObject(L, 1, typeof(GameObject));
				Vector3 arg1 = ToLua.ToVector3(L, 2);
				float arg2 = (float)LuaDLL.luaL_checknumber(L, 3);
				Tween o = DoTween.DOMove(arg0, arg1, arg2);
				ToLua.PushObject(L, o);
				return 1;
			}
			else if (count == 4)
			{
				GameObject arg0 = (GameObject)ToLua.CheckObject(L, 1, typeof(GameObject));
				Vector3 arg1 = ToLua.ToVector3(L, 2);
				float arg2 = (float)LuaDLL.luaL_checknumber(L, 3);
				// The ease must be a boxed Ease value from the Lua side, not a plain number.
				Ease arg3 = (Ease)ToLua.CheckObject(L, 4, typeof(Ease));
				Tween o = DoTween.DOMove(arg0, arg1, arg2, arg3);
				ToLua.PushObject(L, o);
				return 1;
			}
			else
			{
				return LuaDLL.luaL_throw(L, "invalid arguments to method: DoTween.DOMove");
			}
		}
		catch (Exception e)
		{
			return LuaDLL.toluaL_exception(L, e);
		}
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int DOLocalRotate(IntPtr L)
	{
		try
		{
			ToLua.CheckArgsCount(L, 4);
			GameObject arg0 = (GameObject)ToLua.CheckObject(L, 1, typeof(GameObject));
			Vector3 arg1 = ToLua.ToVector3(L, 2);
			float arg2 = (float)LuaDLL.luaL_checknumber(L, 3);
			int arg3 = (int)LuaDLL.luaL_checknumber(L, 4);
			Tween o = DoTween.DOLocalRotate(arg0, arg1, arg2, arg3);
			ToLua.PushObject(L, o);
			return 1;
		}
		catch (Exception e)
		{
			return LuaDLL.toluaL_exception(L, e);
		}
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int DOLocalMove(IntPtr L)
	{
		try
		{
			ToLua.CheckArgsCount(L, 3);
			GameObject arg0 = (GameObject)ToLua.CheckObject(L, 1, typeof(GameObject));
			Vector3 arg1 = ToLua.ToVector3(L, 2);
			float arg2 = (float)LuaDLL.luaL_checknumber(L, 3);
			Tween o = DoTween.DOLocalMove(arg0, arg1, arg2);
			ToLua.PushObject(L, o);
			return 1;
		}
		catch (Exception e)
		{
			return LuaDLL.toluaL_exception(L, e);
		}
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int NewTweenSet(IntPtr L)
	{
		try
		{
			int count = LuaDLL.lua_gettop(L);

			// One argument applies auto-kill and no-recycle only. A second argument also sets the
			// ease.
			if (count == 1)
			{
				Tween arg0 = (Tween)ToLua.CheckObject<Tween>(L, 1);
				Tween o = DoTween.NewTweenSet<Tween>(arg0);
				ToLua.PushObject(L, o);
				return 1;
			}
			else if (count == 2)
			{
				Tween arg0 = (Tween)ToLua.CheckObject<Tween>(L, 1);
				Ease arg1 = (Ease)ToLua.CheckObject(L, 2, typeof(Ease));
				Tween o = DoTween.NewTweenSet<Tween>(arg0, arg1);
				ToLua.PushObject(L, o);
				return 1;
			}
			else
			{
				return LuaDLL.luaL_throw(L, "invalid arguments to method: DoTween.NewTweenSet");
			}
		}
		catch (Exception e)
		{
			return LuaDLL.toluaL_exception(L, e);
		}
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int AddTweenCompleteEvent(IntPtr L)
	{
		try
		{
			ToLua.CheckArgsCount(L, 4);
			Tween arg0 = (Tween)ToLua.CheckObject<Tween>(L, 1);
			LuaTable arg1 = ToLua.CheckLuaTable(L, 2);
			// ToVarObject accepts any Lua value, nil included, so this argument is not
			// type-checked.
			object arg2 = ToLua.ToVarObject(L, 3);
			// The fourth argument must be a Lua function.
			LuaFunction arg3 = ToLua.CheckLuaFunction(L, 4);
			// The tween is pushed back unchanged, so Lua calls can be chained.
			Tween o = DoTween.AddTweenCompleteEvent<Tween>(arg0, arg1, arg2, arg3);
			ToLua.PushObject(L, o);
			return 1;
		}
		catch (Exception e)
		{
			return LuaDLL.toluaL_exception(L, e);
		}
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int DoKill(IntPtr L)
	{
		try
		{
			ToLua.CheckArgsCount(L, 1);
			GameObject arg0 = (GameObject)ToLua.CheckObject(L, 1, typeof(GameObject));
			DoTween.DoKill(arg0);
			// Returning 0 tells Lua that nothing was pushed, so the call has no result.
			return 0;
		}
		catch (Exception e)
		{
			return LuaDLL.toluaL_exception(L, e);
		}
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int DoPause(IntPtr L)
	{
		try
		{
			ToLua.CheckArgsCount(L, 1);
			GameObject arg0 = (GameObject)ToLua.CheckObject(L, 1, typeof(GameObject));
			// Pauses every tween that targets the object's transform.
			DoTween.DoPause(arg0);
			return 0;
		}
		catch (Exception e)
		{
			return LuaDLL.toluaL_exception(L, e);
		}
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int DoPlay(IntPtr L)
	{
		try
		{
			ToLua.CheckArgsCount(L, 1);
			GameObject arg0 = (GameObject)ToLua.CheckObject(L, 1, typeof(GameObject));
			// Resumes every tween that targets the object's transform.
			DoTween.DoPlay(arg0);
			return 0;
		}
		catch (Exception e)
		{
			// The exception comes back to Lua as an error, not a return value.
			return LuaDLL.toluaL_exception(L, e);
		}
	}
}

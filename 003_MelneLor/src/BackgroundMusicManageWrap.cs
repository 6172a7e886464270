/*
 * Exposes BackgroundMusicManage to Lua through ToLua. Register declares the class with
 * SingletonAuto<BackgroundMusicManage> as its base and binds each Lua name to a static callback.
 * Each callback reads its arguments from the Lua stack, with the instance at index 1 for method
 * calls. It then calls the matching C# member and returns how many values it pushed back to Lua.
 * Exceptions are caught and turned into Lua errors by toluaL_exception, so they do not cross the
 * native boundary.
 */
using System;

public class BackgroundMusicManageWrap
{
	public static void Register(LuaInterface.LuaState L)
	{
		// BeginClass opens the class table, and every RegFunction and RegVar after it attaches to
		// this class until EndClass closes it.
		L.BeginClass(typeof(BackgroundMusicManage), typeof(MonoEX.SingletonAuto<BackgroundMusicManage>), null);
		L.RegFunction("SetVolume", (LuaInterface.LuaCSFunction)SetVolume);
		L.RegFunction("OnSceneJumpDone", (LuaInterface.LuaCSFunction)OnSceneJumpDone);
		L.RegFunction("Play", (LuaInterface.LuaCSFunction)Play);
		L.RegFunction("Stop", (LuaInterface.LuaCSFunction)Stop);
		L.RegFunction("New", (LuaInterface.LuaCSFunction)_CreateBackgroundMusicManage);
		L.RegFunction("__tostring", (LuaInterface.LuaCSFunction)LuaInterface.ToLua.op_ToString);
		// The setter is null, so Lua can read LuaSingle but not assign it.
		L.RegVar("LuaSingle", (LuaInterface.LuaCSFunction)get_LuaSingle, null);
		L.EndClass();
	}

	[LuaInterface.MonoPInvokeCallbackAttribute(typeof(LuaInterface.LuaCSFunction))]
	static int _CreateBackgroundMusicManage(IntPtr L)
	{
		try
		{
			// lua_gettop gives the number of arguments Lua passed. New accepts none, so
			// BackgroundMusicManage.New() builds an object, while BackgroundMusicManage.New(1)
			// raises a Lua error.
			int count = LuaInterface.LuaDLL.lua_gettop(L);

			if (count == 0)
			{
				BackgroundMusicManage obj = new BackgroundMusicManage();
				LuaInterface.ToLua.PushObject(L, obj);
				// One value, the new object, was pushed, so the callback returns 1.
				return 1;
			}
			else
			{
				return LuaInterface.LuaDLL.luaL_throw(L, "invalid arguments to ctor method: BackgroundMusicManage.New");
			}
		}
		catch (Exception e)
		{
			return LuaInterface.LuaDLL.toluaL_exception(L, e);
		}
	}

	[LuaInterface.MonoPInvokeCallbackAttribute(typeof(LuaInterface.LuaCSFunction))]
	static int SetVolume(IntPtr L)
	{
		try
		{
			// Two stack slots are needed: the instance from obj:SetVolume(v) at index 1 and the
			// number at index 2.
			LuaInterface.ToLua.CheckArgsCount(L, 2);
			BackgroundMusicManage obj = (BackgroundMusicManage)LuaInterface.ToLua.CheckObject<BackgroundMusicManage>(L, 1);
			// Lua numbers arrive as double and are narrowed to float here.
			float arg0 = (float)LuaInterface.LuaDLL.luaL_checknumber(L, 2);
			obj.SetVolume(arg0);
			// Nothing is pushed, so the Lua call yields no values.
			return 0;
		}
		catch (Exception e)
		{
			return LuaInterface.LuaDLL.toluaL_exception(L, e);
		}
	}

	[LuaInterface.MonoPInvokeCallbackAttribute(typeof(LuaInterface.LuaCSFunction))]
	static int OnSceneJumpDone(IntPtr L)
	{
		try
		{
			LuaInterface.ToLua.CheckArgsCount(L, 1);
			BackgroundMusicManage obj = (BackgroundMusicManage)LuaInterface.ToLua.CheckObject<BackgroundMusicManage>(L, 1);
			obj.OnSceneJumpDone();
			return 0;
		}
		catch (Exception e)
		{
			return LuaInterface.LuaDLL.toluaL_exception(L, e);
		}
	}

	[LuaInterface.MonoPInvokeCallbackAttribute(typeof(LuaInterface.LuaCSFunction))]
	static int Play(IntPtr L)
	{
		try
		{
			// The overload is chosen by stack size, counting the instance. obj:Play(a, b, 1.0)
			// gives 4 and the three-argument overload. Adding a boolean gives 5 and the
			// four-argument overload. Any other count raises an error.
			int count = LuaInterface.LuaDLL.lua_gettop(L);

			if (count == 4)
			{
				BackgroundMusicManage obj = (BackgroundMusicManage)LuaInterface.ToLua.CheckObject<BackgroundMusicManage>(L, 1);
				string arg0 = LuaInterface.ToLua.CheckString(L, 2);
				string arg1 = LuaInterface.ToLua.CheckString(L, 3);
				float arg2 = (float)LuaInterface.LuaDLL.luaL_checknumber(L, 4);
				obj.Play(arg0, arg1, arg2);
				return 0;
			}
			else if (count == 5)
			{
				BackgroundMusicManage obj = (BackgroundMusicManage)LuaInterface.ToLua.CheckObject<BackgroundMusicManage>(L, 1);
				string arg0 = LuaInterface.ToLua.CheckString(L, 2);
				string arg1 = LuaInterface.ToLua.CheckString(L, 3);
				float arg2 = (float)LuaInterface.LuaDLL.luaL_checknumber(L, 4);
				bool arg3 = LuaInterface.LuaDLL.luaL_checkboolean(L, 5);
				obj.Play(arg0, arg1, arg2, arg3);
				return 0;
			}
			else
			{
				return LuaInterface.LuaDLL.luaL_throw(L, "invalid arguments to method: BackgroundMusicManage.Play");
			}
		}
		catch (Exception e)
		{
			return LuaInterface.LuaDLL.toluaL_exception(L, e);
		}
	}

	[LuaInterface.MonoPInvokeCallbackAttribute(typeof(LuaInterface.LuaCSFunction))]
	static int Stop(IntPtr L)
	{
		try
		{
			// Stop takes the instance plus one number, so exactly two slots are checked.
			LuaInterface.ToLua.CheckArgsCount(L, 2);
			BackgroundMusicManage obj = (BackgroundMusicManage)LuaInterface.ToLua.CheckObject<BackgroundMusicManage>(L, 1);
			float arg0 = (float)LuaInterface.LuaDLL.luaL_checknumber(L, 2);
			obj.Stop(arg0);
			return 0;
		}
		catch (Exception e)
		{
			return LuaInterface.LuaDLL.toluaL_exception(L, e);
		}
	}

	[LuaInterface.MonoPInvokeCallbackAttribute(typeof(LuaInterface.LuaCSFunction))]
	static int get_LuaSingle(IntPtr L)
	{
		try
		{
			// Pushes the static LuaSingle value and reads no arguments from the stack.
			LuaInterface.ToLua.PushObject(L, BackgroundMusicManage.LuaSingle);
			return 1;
		}
		catch (Exception e)
		{
			return LuaInterface.LuaDLL.toluaL_exception(L, e);
		}
	}
}

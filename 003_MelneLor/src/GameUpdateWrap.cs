/*
 * Exposes the static GameUpdate class to Lua through tolua. Register opens a static library named
 * GameUpdate and binds seven methods and four read-write variables to the callbacks below. Each
 * callback reads its arguments from the Lua stack, calls the matching GameUpdate member, pushes
 * any result and returns how many values it pushed. Exceptions are turned into Lua errors by
 * toluaL_exception, and methods with several C# overloads pick one by the number of Lua arguments.
 */
using System;
using LuaInterface;
using System.Collections.Generic;
public class GameUpdateWrap
{
	/// <summary>
	/// Delegates are held in static fields so they stay alive while native Lua code keeps pointers
	/// to them.
	/// </summary>
	static LuaInterface.LuaCSFunction Lua_GameUpdate_CheckLocalResource = new LuaCSFunction(CheckLocalResource);
	static LuaInterface.LuaCSFunction Lua_GameUpdate_DeleteLoacalResource = new LuaCSFunction(DeleteLoacalResource);
	static LuaInterface.LuaCSFunction Lua_GameUpdate_AutoUpdate = new LuaCSFunction(AutoUpdate);
	static LuaInterface.LuaCSFunction Lua_GameUpdate_OnABProgress = new LuaCSFunction(OnABProgress);
	static LuaInterface.LuaCSFunction Lua_GameUpdate_AB_UpdateDownList = new LuaCSFunction(AB_UpdateDownList);
	static LuaInterface.LuaCSFunction Lua_GameUpdate_SaveVFile = new LuaCSFunction(SaveVFile);
	static LuaInterface.LuaCSFunction Lua_GameUpdate_SetLocalVFiles = new LuaCSFunction(SetLocalVFiles);
	static LuaInterface.LuaCSFunction Lua_GameUpdate_get_mTailSize = new LuaCSFunction(get_mTailSize);
	static LuaInterface.LuaCSFunction Lua_GameUpdate_get_DownBeginTime = new LuaCSFunction(get_DownBeginTime);
	static LuaInterface.LuaCSFunction Lua_GameUpdate_get_TotalSec = new LuaCSFunction(get_TotalSec);
	static LuaInterface.LuaCSFunction Lua_GameUpdate_get_testObj = new LuaCSFunction(get_testObj);
	static LuaInterface.LuaCSFunction Lua_GameUpdate_set_mTailSize = new LuaCSFunction(set_mTailSize);
	static LuaInterface.LuaCSFunction Lua_GameUpdate_set_DownBeginTime = new LuaCSFunction(set_DownBeginTime);
	static LuaInterface.LuaCSFunction Lua_GameUpdate_set_TotalSec = new LuaCSFunction(set_TotalSec);
	static LuaInterface.LuaCSFunction Lua_GameUpdate_set_testObj = new LuaCSFunction(set_testObj);
	public static void Register(LuaInterface.LuaState L)
	{
		// BeginStaticLibs and EndStaticLibs bracket the registrations; each string is the key Lua
		// code uses under GameUpdate.
		L.BeginStaticLibs("GameUpdate");
		L.RegFunction("CheckLocalResource", Lua_GameUpdate_CheckLocalResource);
		L.RegFunction("DeleteLoacalResource", Lua_GameUpdate_DeleteLoacalResource);
		L.RegFunction("AutoUpdate", Lua_GameUpdate_AutoUpdate);
		L.RegFunction("OnABProgress", Lua_GameUpdate_OnABProgress);
		L.RegFunction("AB_UpdateDownList", Lua_GameUpdate_AB_UpdateDownList);
		L.RegFunction("SaveVFile", Lua_GameUpdate_SaveVFile);
		L.RegFunction("SetLocalVFiles", Lua_GameUpdate_SetLocalVFiles);
		// RegVar pairs a getter and setter, so reading or assigning GameUpdate.mTailSize in Lua
		// runs these callbacks.
		L.RegVar("mTailSize", Lua_GameUpdate_get_mTailSize, Lua_GameUpdate_set_mTailSize);
		L.RegVar("DownBeginTime", Lua_GameUpdate_get_DownBeginTime, Lua_GameUpdate_set_DownBeginTime);
		L.RegVar("TotalSec", Lua_GameUpdate_get_TotalSec, Lua_GameUpdate_set_TotalSec);
		L.RegVar("testObj", Lua_GameUpdate_get_testObj, Lua_GameUpdate_set_testObj);
		L.EndStaticLibs();
	}
	
	/// <summary>
	/// The attribute marks the method as called from native code, which AOT platforms such as
	/// IL2CPP need to generate a callable entry.
	/// </summary>
	[MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
	static int CheckLocalResource(IntPtr L)
	{
		try
		{
			// Any argument count other than zero throws, which the catch turns into a Lua error.
			ToLua.CheckArgsCount(L, 0);
			GameUpdate.CheckLocalResource();
			return 0;
		}
		catch(Exception e)
		{
			return LuaDLL.toluaL_exception(L, e);
		}
	}

	[MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
	static int DeleteLoacalResource(IntPtr L)
	{
		try
		{
			ToLua.CheckArgsCount(L, 0);
			GameUpdate.DeleteLoacalResource();
			return 0;
		}
		catch(Exception e)
		{
			return LuaDLL.toluaL_exception(L, e);
		}
	}

	[MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
	static int AutoUpdate(IntPtr L)
	{
		try
		{
			ToLua.CheckArgsCount(L, 2);
			// Argument 1 is the VersionConfig; argument 2 must be a Lua function, converted into
			// an Action<string, float>.
			VersionConfig arg0 = StackTraits<VersionConfig>.Check(L, 1);
			System.Action<System.String, System.Single> arg1 = (System.Action<System.String, System.Single>)ToLua.CheckDelegate<System.Action<System.String, System.Single>>(L, 2);
			System.Collections.IEnumerator o = GameUpdate.AutoUpdate(arg0, arg1);
			// The IEnumerator goes back to Lua as an object, and the 1 tells Lua one value was
			// returned.
			ToLua.Push(L, o);
			return 1;
		}
		catch(Exception e)
		{
			return LuaDLL.toluaL_exception(L, e);
		}
	}

	[MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
	static int OnABProgress(IntPtr L)
	{
		try
		{
			ToLua.CheckArgsCount(L, 1);
			// The Lua number is truncated toward zero when cast, so 2.9 becomes 2.
			System.Int32 arg0 = (int)LuaDLL.luaL_checknumber(L, 1);
			GameUpdate.OnABProgress(arg0);
			return 0;
		}
		catch(Exception e)
		{
			return LuaDLL.toluaL_exception(L, e);
		}
	}

	[MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
	static int AB_UpdateDownList(IntPtr L)
	{
		try
		{
			// The argument count chooses the overload: 1 calls the single-argument form, 2 also
			// passes the boolean.
			int count = LuaDLL.lua_gettop(L);

			if (count == 1)
			{
				GameUpdate.ClsHttpDownFileInfo arg0 = (GameUpdate.ClsHttpDownFileInfo)ToLua.CheckObject<GameUpdate.ClsHttpDownFileInfo>(L, 1);
				GameUpdate.AB_UpdateDownList(arg0);
				return 0;
			}
			else if (count == 2)
			{
				GameUpdate.ClsHttpDownFileInfo arg0 = (GameUpdate.ClsHttpDownFileInfo)ToLua.CheckObject<GameUpdate.ClsHttpDownFileInfo>(L, 1);
				System.Boolean arg1 = LuaDLL.luaL_checkboolean(L, 2);
				GameUpdate.AB_UpdateDownList(arg0, arg1);
				return 0;
			}
			else
			{
				// Any other count raises a Lua error with this message instead of calling
				// GameUpdate.
				return LuaDLL.luaL_throw(L, "invalid arguments to method: GameUpdate.AB_UpdateDownList");
			}
		}
		catch(Exception e)
		{
			return LuaDLL.toluaL_exception(L, e);
		}
	}

	[MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
	static int SaveVFile(IntPtr L)
	{
		try
		{
			// 2, 3 or 4 arguments select the SaveVFile overload taking zero, one or two trailing
			// booleans.
			int count = LuaDLL.lua_gettop(L);

			if (count == 2)
			{
				GameUpdate.VFile arg0 = (GameUpdate.VFile)ToLua.CheckObject<GameUpdate.VFile>(L, 1);
				System.Byte[] arg1 = ToLua.CheckByteBuffer(L, 2);
				GameUpdate.SaveVFile(arg0, arg1);
				return 0;
			}
			else if (count == 3)
			{
				GameUpdate.VFile arg0 = (GameUpdate.VFile)ToLua.CheckObject<GameUpdate.VFile>(L, 1);
				System.Byte[] arg1 = ToLua.CheckByteBuffer(L, 2);
				System.Boolean arg2 = LuaDLL.luaL_checkboolean(L, 3);
				GameUpdate.SaveVFile(arg0, arg1, arg2);
				return 0;
			}
			else if (count == 4)
			{
				GameUpdate.VFile arg0 = (GameUpdate.VFile)ToLua.CheckObject<GameUpdate.VFile>(L, 1);
				System.Byte[] arg1 = ToLua.CheckByteBuffer(L, 2);
				System.Boolean arg2 = LuaDLL.luaL_checkboolean(L, 3);
				System.Boolean arg3 = LuaDLL.luaL_checkboolean(L, 4);
				GameUpdate.SaveVFile(arg0, arg1, arg2, arg3);
				return 0;
			}
			else
			{
				return LuaDLL.luaL_throw(L, "invalid arguments to method: GameUpdate.SaveVFile");
			}
		}
		catch(Exception e)
		{
			return LuaDLL.toluaL_exception(L, e);
		}
	}

	[MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
	static int SetLocalVFiles(IntPtr L)
	{
		try
		{
			ToLua.CheckArgsCount(L, 2);
			GameUpdate.VFile arg0 = (GameUpdate.VFile)ToLua.CheckObject<GameUpdate.VFile>(L, 1);
			System.Boolean arg1 = LuaDLL.luaL_checkboolean(L, 2);
			GameUpdate.SetLocalVFiles(arg0, arg1);
			return 0;
		}
		catch(Exception e)
		{
			return LuaDLL.toluaL_exception(L, e);
		}
	}

	[MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
	static int get_mTailSize(IntPtr L)
	{
		try
		{
			// Pushed as a Lua integer.
			LuaDLL.lua_pushinteger(L, GameUpdate.mTailSize);
			return 1;
		}
		catch(Exception e)
		{
			return LuaDLL.toluaL_exception(L, e);
		}
	}

	[MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
	static int get_DownBeginTime(IntPtr L)
	{
		try
		{
			// PushValue is used for the DateTime value.
			ToLua.PushValue(L, GameUpdate.DownBeginTime);
			return 1;
		}
		catch(Exception e)
		{
			return LuaDLL.toluaL_exception(L, e);
		}
	}

	[MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
	static int get_TotalSec(IntPtr L)
	{
		try
		{
			// The float is pushed as a Lua number.
			LuaDLL.lua_pushnumber(L, GameUpdate.TotalSec);
			return 1;
		}
		catch(Exception e)
		{
			return LuaDLL.toluaL_exception(L, e);
		}
	}

	[MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
	static int get_testObj(IntPtr L)
	{
		try
		{
			ToLua.Push(L, GameUpdate.testObj);
			return 1;
		}
		catch(Exception e)
		{
			return LuaDLL.toluaL_exception(L, e);
		}
	}

	[MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
	static int set_mTailSize(IntPtr L)
	{
		try
		{
			// Setters read the new value from stack slot 2 and never read slot 1; as in
			// OnABProgress, a fractional value is truncated.
			System.Int32 arg0 = (int)LuaDLL.luaL_checknumber(L, 2);
			GameUpdate.mTailSize=arg0;
			return 0;
		}
		catch(Exception e)
		{
			return LuaDLL.toluaL_exception(L, e);
		}
	}

	[MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
	static int set_DownBeginTime(IntPtr L)
	{
		try
		{
			// The value in slot 2 must convert to a DateTime, or Check throws and the catch
			// reports it to Lua.
			System.DateTime arg0 = StackTraits<System.DateTime>.Check(L, 2);
			GameUpdate.DownBeginTime = arg0;
			return 0;
		}
		catch(Exception e)
		{
			return LuaDLL.toluaL_exception(L, e);
		}
	}

	[MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
	static int set_TotalSec(IntPtr L)
	{
		try
		{
			System.Single arg0 = (float)LuaDLL.luaL_checknumber(L, 2);
			GameUpdate.TotalSec = arg0;
			return 0;
		}
		catch(Exception e)
		{
			return LuaDLL.toluaL_exception(L, e);
		}
	}

	[MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
	static int set_testObj(IntPtr L)
	{
		try
		{
			// ToVarObject accepts any Lua value, so no type is checked before the converted object
			// is stored.
			System.Object arg0 = ToLua.ToVarObject(L, 2);

			GameUpdate.testObj = arg0;
			return 0;
		}
		catch(Exception e)
		{
			return LuaDLL.toluaL_exception(L, e);
		}
	}
}

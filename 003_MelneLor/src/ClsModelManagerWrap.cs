/*
 * Exposes ClsModelManager to Lua through tolua. Register binds each Lua name to a static stub.
 * Each stub reads its arguments off the Lua stack, calls the manager, pushes any result and
 * returns how many values it pushed. Any exception is turned into a Lua error by toluaL_exception
 * rather than leaving the stub.
 */
using System;
using LuaInterface;

public class ClsModelManagerWrap
{
	public static void Register(LuaState L)
	{
		L.BeginClass(typeof(ClsModelManager), typeof(System.Object), null);
		L.RegFunction("CreateModel", CreateModel);
		L.RegFunction("GetObjByID", GetObjByID);
		L.RegFunction("GetModelInfoByID", GetModelInfoByID);
		L.RegFunction("DestroyByID", DestroyByID);
		L.RegFunction("New", _CreateClsModelManager);
		L.RegFunction("__tostring", ToLua.op_ToString);
		L.EndClass();
	}

	[MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
	static int _CreateClsModelManager(IntPtr L)
	{
		try
		{
			int count = LuaDLL.lua_gettop(L);

			// Only a zero-argument constructor exists, and any argument raises a Lua error.
			if (count == 0)
			{
				ClsModelManager obj = new ClsModelManager();
				ToLua.PushObject(L, obj);
				return 1;
			}
			else
			{
				return LuaDLL.luaL_throw(L, "invalid arguments to ctor method: ClsModelManager.New");
			}
		}
		catch (Exception e)
		{
			return LuaDLL.toluaL_exception(L, e);
		}
	}

	[MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
	static int CreateModel(IntPtr L)
	{
		try
		{
			int count = LuaDLL.lua_gettop(L);

			// Overloads are picked by argument count. Three arguments always go to the table form,
			// whose Check calls raise a Lua error on a wrong type. Four arguments are ambiguous,
			// so the types are tested in order: (int, GameObject, string, ModelType) first, then
			// (table, Vector3, object, function).
			if (count == 3)
			{
				LuaTable arg0 = ToLua.CheckLuaTable(L, 1);
				System.Object arg1 = ToLua.ToVarObject(L, 2);
				LuaFunction arg2 = ToLua.CheckLuaFunction(L, 3);
				int o = ClsModelManager.CreateModel(arg0, arg1, arg2);
				LuaDLL.lua_pushinteger(L, o);
				return 1;
			}
			else if (count == 4 && TypeChecker.CheckTypes<System.Int32, UnityEngine.GameObject, System.String, ModelType>(L, 1))
			{
				System.Int32 arg0 = (System.Int32)LuaDLL.lua_tonumber(L, 1);
				UnityEngine.GameObject arg1 = (UnityEngine.GameObject)ToLua.ToObject(L, 2);
				System.String arg2 = ToLua.ToString(L, 3);
				ModelType arg3 = (ModelType)ToLua.ToObject(L, 4);
				int o = ClsModelManager.CreateModel(arg0, arg1, arg2, arg3);
				LuaDLL.lua_pushinteger(L, o);
				return 1;
			}
			else if (count == 4 && TypeChecker.CheckTypes<LuaInterface.LuaTable, UnityEngine.Vector3, System.Object, LuaInterface.LuaFunction>(L, 1))
			{
				LuaTable arg0 = ToLua.ToLuaTable(L, 1);
				UnityEngine.Vector3 arg1 = ToLua.ToVector3(L, 2);
				System.Object arg2 = ToLua.ToVarObject(L, 3);
				LuaFunction arg3 = ToLua.ToLuaFunction(L, 4);
				int o = ClsModelManager.CreateModel(arg0, arg1, arg2, arg3);
				LuaDLL.lua_pushinteger(L, o);
				return 1;
			}
			else if (count == 5)
			{
				// Five arguments mean the C# overload with a position; each value is checked, and
				// a mismatch raises a Lua error.
				System.Int32 arg0 = (System.Int32)LuaDLL.luaL_checknumber(L, 1);
				UnityEngine.GameObject arg1 = (UnityEngine.GameObject)ToLua.CheckObject(L, 2, typeof(UnityEngine.GameObject));
				UnityEngine.Vector3 arg2 = ToLua.ToVector3(L, 3);
				System.String arg3 = ToLua.CheckString(L, 4);
				ModelType arg4 = (ModelType)ToLua.CheckObject(L, 5, typeof(ModelType));
				int o = ClsModelManager.CreateModel(arg0, arg1, arg2, arg3, arg4);
				LuaDLL.lua_pushinteger(L, o);
				return 1;
			}
			else
			{
				// Counts other than 3, 4 or 5, or four values matching neither type list, end
				// here.
				return LuaDLL.luaL_throw(L, "invalid arguments to method: ClsModelManager.CreateModel");
			}
		}
		catch (Exception e)
		{
			return LuaDLL.toluaL_exception(L, e);
		}
	}

	[MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
	static int GetObjByID(IntPtr L)
	{
		try
		{
			// Exactly one argument, the ID.
			ToLua.CheckArgsCount(L, 1);
			System.Int32 arg0 = (System.Int32)LuaDLL.luaL_checknumber(L, 1);
			UnityEngine.GameObject o = ClsModelManager.GetObjByID(arg0);
			ToLua.PushSealed(L, o);
			return 1;
		}
		catch (Exception e)
		{
			return LuaDLL.toluaL_exception(L, e);
		}
	}

	[MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
	static int GetModelInfoByID(IntPtr L)
	{
		try
		{
			// Two arguments because the manager instance comes first, as in
			// obj:GetModelInfoByID(id) from Lua.
			ToLua.CheckArgsCount(L, 2);
			ClsModelManager obj = (ClsModelManager)ToLua.CheckObject<ClsModelManager>(L, 1);
			System.Int32 arg0 = (System.Int32)LuaDLL.luaL_checknumber(L, 2);
			ClsModelInfo o = obj.GetModelInfoByID(arg0);
			ToLua.PushObject(L, o);
			return 1;
		}
		catch (Exception e)
		{
			return LuaDLL.toluaL_exception(L, e);
		}
	}

	[MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
	static int DestroyByID(IntPtr L)
	{
		try
		{
			ToLua.CheckArgsCount(L, 1);
			System.Int32 arg0 = (System.Int32)LuaDLL.luaL_checknumber(L, 1);
			ClsModelManager.DestroyByID(arg0);
			// Returns 0 because nothing is pushed back to Lua.
			return 0;
		}
		catch (Exception e)
		{
			return LuaDLL.toluaL_exception(L, e);
		}
	}
}

/*
 * Registers a Lua static library named GameObjectExtension. Each function unpacks its arguments
 * from the Lua stack, calls the matching GameObjectExtension method and pushes the result.
 * Overloads are chosen by argument count and, where counts collide, by the runtime types at stack
 * positions 1 and 2, tested in a fixed order; arguments that match no branch raise a Lua error.
 * Every wrapper catches C# exceptions and turns them into Lua errors through toluaL_exception.
 * Register must be called on the LuaState before scripts use these functions.
 */
using System;
using LuaInterface;

public class GameObjectExtensionWrap
{
	public static void Register(LuaState L)
	{
		// BeginStaticLibs and EndStaticLibs bracket the registrations, and each RegFunction
		// between them becomes a field of the library table.
		L.BeginStaticLibs("GameObjectExtension");
        L.RegFunction("EnableCollider", EnableCollider);
        L.RegFunction("FindChild", FindChild);
        L.RegFunction("FindChildSeq", FindChildSeq);
		L.RegFunction("RemoveComponents", RemoveComponents);
        L.RegFunction("InstantiateFromPreobj", InstantiateFromPreobj);
        L.RegFunction("InstantiateFromPacket", InstantiateFromPacket);
        L.RegFunction("GetFullName", GetFullName);
        L.RegFunction("PlayUITweensInChildren", PlayUITweensInChildren);
        L.RegFunction("PlayUITweens", PlayUITweens);
		L.EndStaticLibs();
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int EnableCollider(IntPtr L)
	{
		try
		{
			// CheckArgsCount raises a Lua error unless exactly two arguments were passed, and
			// returning 0 sends no values back to Lua.
			ToLua.CheckArgsCount(L, 2);
			UnityEngine.GameObject obj = (UnityEngine.GameObject)ToLua.CheckObject(L, 1, typeof(UnityEngine.GameObject));
			bool enable = LuaDLL.luaL_checkboolean(L, 2);
			GameObjectExtension.EnableCollider(obj, enable);
			return 0;
		}
		catch (Exception e)
		{
			return LuaDLL.toluaL_exception(L, e);
		}
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int FindChild(IntPtr L)
	{
		try
		{
			int count = LuaDLL.lua_gettop(L);

			// Branches are tried in order: a Lua string picks the overload that splits the path, a
			// string array picks the pre-split overload, and a GameObject first argument goes to
			// the GameObject overload.
			if (count == 2 && TypeChecker.CheckTypes<UnityEngine.Transform, string>(L, 1))
			{
				UnityEngine.Transform obj = (UnityEngine.Transform)ToLua.ToObject(L, 1);
				string objName = ToLua.ToString(L, 2);
				UnityEngine.Transform o = GameObjectExtension.FindChild(obj, objName);
				ToLua.Push(L, o);
				return 1;
			}
			else if (count == 2 && TypeChecker.CheckTypes<UnityEngine.Transform, string[]>(L, 1))
			{
				UnityEngine.Transform obj = (UnityEngine.Transform)ToLua.ToObject(L, 1);
				string[] name_path = ToLua.ToStringArray(L, 2);
				UnityEngine.Transform o = GameObjectExtension.FindChild(obj, name_path);
				ToLua.Push(L, o);
				return 1;
			}
			else if (count == 2 && TypeChecker.CheckTypes<UnityEngine.GameObject, string>(L, 1))
			{
				UnityEngine.GameObject obj = (UnityEngine.GameObject)ToLua.ToObject(L, 1);
				string objName = ToLua.ToString(L, 2);
				UnityEngine.Transform o = GameObjectExtension.FindChild(obj, objName);
				ToLua.Push(L, o);
				return 1;
			}

			return LuaDLL.luaL_throw(L, "invalid arguments to method: GameObjectExtension.FindChild");
		}
		catch (Exception e)
		{
			return LuaDLL.toluaL_exception(L, e);
		}
	}

    [MonoPInvokeCallback(typeof(LuaCSFunction))]
    static int FindChildSeq(IntPtr L)
    {
        try
        {
            int count = LuaDLL.lua_gettop(L);

            if (count == 2 && TypeChecker.CheckTypes<UnityEngine.Transform, string>(L, 1))
            {
                UnityEngine.Transform obj = (UnityEngine.Transform)ToLua.ToObject(L, 1);
                string objName = ToLua.ToString(L, 2);
                UnityEngine.Transform o = GameObjectExtension.FindChildSeq(obj, objName);
                ToLua.Push(L, o);
                return 1;
            }
            else if (count == 2 && TypeChecker.CheckTypes<UnityEngine.GameObject, string>(L, 1))
            {
                UnityEngine.GameObject obj = (UnityEngine.GameObject)ToLua.ToObject(L, 1);
                string objName = ToLua.ToString(L, 2);
                UnityEngine.Transform o = GameObjectExtension.FindChildSeq(obj, objName);
                ToLua.Push(L, o);
                return 1;
            }
            else if (count == 3)
            {
                UnityEngine.Transform self = (UnityEngine.Transform)ToLua.CheckObject<UnityEngine.Transform>(L, 1);
                string[] arg0 = ToLua.CheckStringArray(L, 2);
                string arg1 = ToLua.CheckString(L, 3);
                UnityEngine.Transform o = GameObjectExtension.FindChildSeq(self, arg0, arg1);
                ToLua.Push(L, o);
                return 1;
            }

            return LuaDLL.luaL_throw(L, "invalid arguments to method: GameObjectExtension.FindChildSeq");
        }
        catch (Exception e)
        {
            return LuaDLL.toluaL_exception(L, e);
        }
    }

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int RemoveComponents(IntPtr L)
	{
		try
		{
			ToLua.CheckArgsCount(L, 2);
			UnityEngine.GameObject obj = (UnityEngine.GameObject)ToLua.CheckObject(L, 1, typeof(UnityEngine.GameObject));
			Type type = ToLua.CheckMonoType(L, 2);
			GameObjectExtension.RemoveComponents(obj, type);
			return 0;
		}
		catch (Exception e)
		{
			return LuaDLL.toluaL_exception(L, e);
		}
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int InstantiateFromPreobj(IntPtr L)
	{
		try
		{
			int count = LuaDLL.lua_gettop(L);

			// Two arguments select the overload that keeps the prefab's own local transform. Four
			// select the one that takes a local position and rotation and resets scale to one.
			if (count == 2)
			{
				UnityEngine.Object preObj = (UnityEngine.Object)ToLua.CheckObject<UnityEngine.Object>(L, 1);
				UnityEngine.GameObject parent = (UnityEngine.GameObject)ToLua.CheckObject(L, 2, typeof(UnityEngine.GameObject));
				UnityEngine.GameObject o = GameObjectExtension.InstantiateFromPreobj(preObj, parent);
				ToLua.PushSealed(L, o);
				return 1;
			}
			else if (count == 4)
			{
				UnityEngine.Object preObj = (UnityEngine.Object)ToLua.CheckObject<UnityEngine.Object>(L, 1);
				// Position and rotation are read with To rather than Check, unlike the preObj and
				// parent arguments.
				UnityEngine.Vector3 pos = ToLua.ToVector3(L, 2);
				UnityEngine.Quaternion rot = ToLua.ToQuaternion(L, 3);
				UnityEngine.GameObject parent = (UnityEngine.GameObject)ToLua.CheckObject(L, 4, typeof(UnityEngine.GameObject));
				UnityEngine.GameObject o = GameObjectExtension.InstantiateFromPreobj(preObj, pos, rot, parent);
				ToLua.PushSealed(L, o);
				return 1;
			}

			return LuaDLL.luaL_throw(L, "invalid arguments to method: GameObjectExtension.InstantiateFromPreobj");
		}
		catch (Exception e)
		{
			return LuaDLL.toluaL_exception(L, e);
		}
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int InstantiateFromPacket(IntPtr L)
	{
		try
		{
			ToLua.CheckArgsCount(L, 3);
			string packName = ToLua.CheckString(L, 1);
			string preObjName = ToLua.CheckString(L, 2);
			UnityEngine.GameObject parent = (UnityEngine.GameObject)ToLua.CheckObject(L, 3, typeof(UnityEngine.GameObject));
			// When the packet or asset is missing, the C# method returns null rather than
			// throwing, so Lua receives a null result in those cases.
			UnityEngine.GameObject o = GameObjectExtension.InstantiateFromPacket(packName,preObjName,parent);
			ToLua.PushSealed(L, o);
			return 1;
		}
		catch (Exception e)
		{
			return LuaDLL.toluaL_exception(L, e);
		}
	}

    [MonoPInvokeCallback(typeof(LuaCSFunction))]
    static int GetFullName(IntPtr L)
    {
        try
        {
            int count = LuaDLL.lua_gettop(L);

            // Transform is tested before GameObject, and both overloads yield a path that begins
            // with '/'.
            if (count == 1 && TypeChecker.CheckTypes<UnityEngine.Transform>(L, 1))
            {
                UnityEngine.Transform obj = (UnityEngine.Transform)ToLua.ToObject(L, 1);
                string o = GameObjectExtension.GetFullName(obj);
                LuaDLL.lua_pushstring(L, o);
                return 1;
            }
            else if (count == 1 && TypeChecker.CheckTypes<UnityEngine.GameObject>(L, 1))
            {               
                UnityEngine.GameObject obj = (UnityEngine.GameObject)ToLua.ToObject(L, 1);
                string o = GameObjectExtension.GetFullName(obj);
                LuaDLL.lua_pushstring(L, o);
                return 1;
            }
            return LuaDLL.luaL_throw(L, "invalid arguments to method: GameObjectExtension.GetFullName");
        }
        catch (Exception e)
        {
            return LuaDLL.toluaL_exception(L, e);
        }
    }

    [MonoPInvokeCallback(typeof(LuaCSFunction))]
    static int PlayUITweensInChildren(IntPtr L)
    {
        try
        {
            ToLua.CheckArgsCount(L, 2);
            UnityEngine.GameObject gameObject = (UnityEngine.GameObject)ToLua.CheckObject(L, 1, typeof(UnityEngine.GameObject));
            // The Lua number is truncated to an int group id, so 1.9 matches tweens in group 1.
            int arg0 = (int)LuaDLL.luaL_checknumber(L, 2);
            GameObjectExtension.PlayUITweensInChildren(gameObject,arg0);
            return 0;
        }
        catch (Exception e)
        {
            return LuaDLL.toluaL_exception(L, e);
        }
    }

    [MonoPInvokeCallback(typeof(LuaCSFunction))]
    static int PlayUITweens(IntPtr L)
    {
        try
        {
            ToLua.CheckArgsCount(L, 2);
            UnityEngine.GameObject gameObject = (UnityEngine.GameObject)ToLua.CheckObject(L, 1, typeof(UnityEngine.GameObject));
            // Same argument handling as PlayUITweensInChildren, but only the GameObject's own
            // tweeners are played.
            int arg0 = (int)LuaDLL.luaL_checknumber(L, 2);
            GameObjectExtension.PlayUITweens(gameObject, arg0);
            return 0;
        }
        catch (Exception e)
        {
            return LuaDLL.toluaL_exception(L, e);
        }
    }
}

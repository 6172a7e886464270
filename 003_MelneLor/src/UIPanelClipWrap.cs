/*
 * Exposes UIPanelClip to Lua through tolua. Register declares the class with MonoBehaviour as its
 * base and binds one method, equality, tostring and three fields. Each static callback reads its
 * arguments from the Lua stack, touches the C# instance and pushes any result. It returns how many
 * values it pushed, and it turns any exception into a Lua error through toluaL_exception.
 */
using System;
using LuaInterface;

public class UIPanelClipWrap
{
	public static void Register(LuaState L)
	{
		// Declaring MonoBehaviour as the base lets inherited members resolve from Lua.
		L.BeginClass(typeof(UIPanelClip), typeof(UnityEngine.MonoBehaviour), null);
		L.RegFunction("UpdateInfo", UpdateInfo);
		L.RegFunction("__eq", op_Equality);
		L.RegFunction("__tostring", ToLua.op_ToString);
		L.RegVar("m_panel", get_m_panel, set_m_panel);
		L.RegVar("Particles", get_Particles, set_Particles);
		L.RegVar("isUpdate", get_isUpdate, set_isUpdate);
		L.EndClass();
	}

	[MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
	static int UpdateInfo(IntPtr L)
	{
		try
		{
			// Exactly one argument, the instance, as in a colon call from Lua.
			ToLua.CheckArgsCount(L, 1);
			UIPanelClip obj = (UIPanelClip)ToLua.CheckObject<UIPanelClip>(L, 1);
			obj.UpdateInfo();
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
			// Uses UnityEngine.Object's overloaded ==, so a destroyed component compares equal to
			// nil.
			bool o = arg0==arg1;
			LuaDLL.lua_pushboolean(L, o);
			return 1;
		}
		catch(Exception e)
		{
			return LuaDLL.toluaL_exception(L, e);
		}
	}

	[MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
	static int get_m_panel(IntPtr L)
	{
		// The instance is declared outside the try so the catch can pass it, possibly null,
		// together with the nil-index message.
		object o = null;

		try
		{
			o = ToLua.ToObject(L, 1);
			UIPanelClip obj = (UIPanelClip)o;
			UIPanel ret = obj.m_panel;
			ToLua.Push(L, ret);
			return 1;
		}
		catch(Exception e)
		{
			return LuaDLL.toluaL_exception(L, e, o, "attempt to index m_panel on a nil value");
		}
	}

	[MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
	static int get_Particles(IntPtr L)
	{
		object o = null;

		try
		{
			o = ToLua.ToObject(L, 1);
			UIPanelClip obj = (UIPanelClip)o;
			System.Collections.Generic.List<UnityEngine.GameObject> ret = obj.Particles;
			// Pushes the same List instance, so Lua changes to it are seen by the component.
			ToLua.PushSealed(L, ret);
			return 1;
		}
		catch(Exception e)
		{
			return LuaDLL.toluaL_exception(L, e, o, "attempt to index Particles on a nil value");
		}
	}

	[MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
	static int get_isUpdate(IntPtr L)
	{
		object o = null;

		try
		{
			o = ToLua.ToObject(L, 1);
			UIPanelClip obj = (UIPanelClip)o;
			bool ret = obj.isUpdate;
			LuaDLL.lua_pushboolean(L, ret);
			return 1;
		}
		catch(Exception e)
		{
			return LuaDLL.toluaL_exception(L, e, o, "attempt to index isUpdate on a nil value");
		}
	}

	[MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
	static int set_m_panel(IntPtr L)
	{
		object o = null;

		try
		{
			o = ToLua.ToObject(L, 1);
			UIPanelClip obj = (UIPanelClip)o;
			// CheckObject validates argument 2 as a UIPanel. Assigning it does not resubscribe
			// onClipMove or refresh anything, so UpdateInfo must be called afterwards.
			UIPanel arg0 = (UIPanel)ToLua.CheckObject<UIPanel>(L, 2);
			obj.m_panel = arg0;
			return 0;
		}
		catch(Exception e)
		{
			return LuaDLL.toluaL_exception(L, e, o, "attempt to index m_panel on a nil value");
		}
	}

	[MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
	static int set_Particles(IntPtr L)
	{
		object o = null;

		try
		{
			o = ToLua.ToObject(L, 1);
			UIPanelClip obj = (UIPanelClip)o;
			System.Collections.Generic.List<UnityEngine.GameObject> arg0 = (System.Collections.Generic.List<UnityEngine.GameObject>)ToLua.CheckObject(L, 2, typeof(System.Collections.Generic.List<UnityEngine.GameObject>));
			// The new list is read on the next UpdateClip, because UpdateMaterials re-reads
			// Particles each time.
			obj.Particles = arg0;
			return 0;
		}
		catch(Exception e)
		{
			return LuaDLL.toluaL_exception(L, e, o, "attempt to index Particles on a nil value");
		}
	}

	[MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
	static int set_isUpdate(IntPtr L)
	{
		object o = null;

		try
		{
			o = ToLua.ToObject(L, 1);
			UIPanelClip obj = (UIPanelClip)o;
			// Raises a Lua error unless argument 2 is a boolean.
			bool arg0 = LuaDLL.luaL_checkboolean(L, 2);
			obj.isUpdate = arg0;
			return 0;
		}
		catch(Exception e)
		{
			return LuaDLL.toluaL_exception(L, e, o, "attempt to index isUpdate on a nil value");
		}
	}
}

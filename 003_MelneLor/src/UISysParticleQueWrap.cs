/*
 * Exposes UISysParticleQue to Lua through ToLua. Register declares the class with MonoBehaviour as
 * base and binds three methods, equality, string conversion and eight fields to the static
 * callbacks below. Each callback reads its arguments from the Lua stack L, calls into the
 * component and returns how many values it pushed. Any exception thrown inside a callback is
 * caught and handed to LuaDLL.toluaL_exception so the error is reported through Lua. Field
 * accessors take the component from stack slot 1, and setters take the new value from slot 2.
 */
using System;
using UnityEngine;
using LuaInterface;

public class UISysParticleQueWrap
{
	public static void Register(LuaState L)
	{
		// Every RegFunction and RegVar must stay between BeginClass and EndClass. The second
		// argument names the base type.
		L.BeginClass(typeof(UISysParticleQue), typeof(MonoBehaviour), null);
		L.RegFunction("FixRenderQueue", FixRenderQueue);
		L.RegFunction("ResetRenderQueue", ResetRenderQueue);
		L.RegFunction("DelayUpdate", DelayUpdate);
		// __eq and __tostring are Lua metamethods, so == and tostring() on these objects run
		// op_Equality and ToLua.op_ToString.
		L.RegFunction("__eq", op_Equality);
		L.RegFunction("__tostring", ToLua.op_ToString);
		// Each RegVar pairs a getter with a setter, so Lua reads and writes of the field go
		// through the get_ and set_ callbacks below.
		L.RegVar("widget", get_widget, set_widget);
		L.RegVar("panel", get_panel, set_panel);
		L.RegVar("renderQueue", get_renderQueue, set_renderQueue);
		L.RegVar("mInitFlag", get_mInitFlag, set_mInitFlag);
		L.RegVar("m_AddQueue", get_m_AddQueue, set_m_AddQueue);
		L.RegVar("isWidget_Behind", get_isWidget_Behind, set_isWidget_Behind);
		L.RegVar("isAlwaysUpdated", get_isAlwaysUpdated, set_isAlwaysUpdated);
		L.RegVar("updateTime", get_updateTime, set_updateTime);
		L.EndClass();
	}

	/// <summary>
	/// The attribute marks this static method as callable from native code, which AOT builds such
	/// as IL2CPP need for delegates passed to native Lua.
	/// </summary>
	[MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
	static Int32 FixRenderQueue(IntPtr L)
	{
		try
		{
			// Any argument count other than two (self and a boolean) throws, and the catch reports
			// it to Lua. The method returns 0 because nothing is pushed.
			ToLua.CheckArgsCount(L, 2);
			UISysParticleQue obj = (UISysParticleQue)ToLua.CheckObject<UISysParticleQue>(L, 1);
			Boolean arg0 = LuaDLL.luaL_checkboolean(L, 2);
			obj.FixRenderQueue(arg0);
			return 0;
		}
		catch(Exception e)
		{
			return LuaDLL.toluaL_exception(L, e);
		}
	}

	[MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
	static Int32 ResetRenderQueue(IntPtr L)
	{
		try
		{
			// The overload is picked by stack size: one value means obj:ResetRenderQueue(), and
			// two means a UIPanel was also passed.
			int count = LuaDLL.lua_gettop(L);

			if (count == 1)
			{
				UISysParticleQue obj = (UISysParticleQue)ToLua.CheckObject<UISysParticleQue>(L, 1);
				obj.ResetRenderQueue();
				return 0;
			}
			else if (count == 2)
			{
				UISysParticleQue obj = (UISysParticleQue)ToLua.CheckObject<UISysParticleQue>(L, 1);
				UIPanel arg0 = (UIPanel)ToLua.CheckObject<UIPanel>(L, 2);
				obj.ResetRenderQueue(arg0);
				return 0;
			}
			// Reached for zero arguments or three or more.
			return LuaDLL.luaL_throw(L, "invalid arguments to method: UISysParticleQue.ResetRenderQueue");
		}
		catch(Exception e)
		{
			return LuaDLL.toluaL_exception(L, e);
		}
	}

	[MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
	static Int32 DelayUpdate(IntPtr L)
	{
		try
		{
			ToLua.CheckArgsCount(L, 2);
			UISysParticleQue obj = (UISysParticleQue)ToLua.CheckObject<UISysParticleQue>(L, 1);
			// luaL_checknumber returns a double, which is narrowed to float for the delay in
			// seconds.
			float arg0 = (float)LuaDLL.luaL_checknumber(L, 2);
			obj.DelayUpdate(arg0);
			return 0;
		}
		catch(Exception e)
		{
			return LuaDLL.toluaL_exception(L, e);
		}
	}

	[MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
	static Int32 op_Equality(IntPtr L)
	{
		try
		{
			ToLua.CheckArgsCount(L, 2);
			// ToObject is used instead of CheckObject, so either side may be nil.
			// UnityEngine.Object's == also treats a destroyed object as equal to null.
			UnityEngine.Object arg0 = (UnityEngine.Object)ToLua.ToObject(L, 1);
			UnityEngine.Object arg1 = (UnityEngine.Object)ToLua.ToObject(L, 2);
			bool o = arg0 == arg1;
			LuaDLL.lua_pushboolean(L, o);
			// One boolean is pushed, so one result is returned.
			return 1;
		}
		catch(Exception e)
		{
			return LuaDLL.toluaL_exception(L, e);
		}
	}

	[MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
	static Int32 get_widget(IntPtr L)
	{
		// Declared outside the try so the catch can pass it to toluaL_exception along with the
		// nil-index message.
		object o = null;

		try
		{
			// When the Lua value is nil, obj is null and reading the field throws, which the catch
			// turns into the message below.
			o = ToLua.ToObject(L, 1);
			UISysParticleQue obj = (UISysParticleQue)o;
			UIWidget ret = obj.widget;
			ToLua.Push(L, ret);
			return 1;
		}
		catch(Exception e)
		{
			return LuaDLL.toluaL_exception(L, e, o, "attempt to index widget on a nil value");
		}
	}

	[MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
	static Int32 get_panel(IntPtr L)
	{
		object o = null;

		try
		{
			o = ToLua.ToObject(L, 1);
			UISysParticleQue obj = (UISysParticleQue)o;
			UIPanel ret = obj.panel;
			ToLua.Push(L, ret);
			return 1;
		}
		catch(Exception e)
		{
			return LuaDLL.toluaL_exception(L, e, o, "attempt to index panel on a nil value");
		}
	}

	[MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
	static Int32 get_renderQueue(IntPtr L)
	{
		object o = null;

		try
		{
			o = ToLua.ToObject(L, 1);
			UISysParticleQue obj = (UISysParticleQue)o;
			Int32 ret = obj.renderQueue;
			// The int field is pushed as a Lua integer.
			LuaDLL.lua_pushinteger(L, ret);
			return 1;
		}
		catch(Exception e)
		{
			return LuaDLL.toluaL_exception(L, e, o, "attempt to index renderQueue on a nil value");
		}
	}

	[MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
	static Int32 get_mInitFlag(IntPtr L)
	{
		object o = null;

		try
		{
			o = ToLua.ToObject(L, 1);
			UISysParticleQue obj = (UISysParticleQue)o;
			Boolean ret = obj.mInitFlag;
			LuaDLL.lua_pushboolean(L, ret);
			return 1;
		}
		catch(Exception e)
		{
			return LuaDLL.toluaL_exception(L, e, o, "attempt to index mInitFlag on a nil value");
		}
	}

	[MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
	static Int32 get_m_AddQueue(IntPtr L)
	{
		object o = null;

		try
		{
			o = ToLua.ToObject(L, 1);
			UISysParticleQue obj = (UISysParticleQue)o;
			Int32 ret = obj.m_AddQueue;
			LuaDLL.lua_pushinteger(L, ret);
			return 1;
		}
		catch(Exception e)
		{
			return LuaDLL.toluaL_exception(L, e, o, "attempt to index m_AddQueue on a nil value");
		}
	}

	[MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
	static Int32 get_isWidget_Behind(IntPtr L)
	{
		object o = null;

		try
		{
			o = ToLua.ToObject(L, 1);
			UISysParticleQue obj = (UISysParticleQue)o;
			Boolean ret = obj.isWidget_Behind;
			LuaDLL.lua_pushboolean(L, ret);
			return 1;
		}
		catch(Exception e)
		{
			return LuaDLL.toluaL_exception(L, e, o, "attempt to index isWidget_Behind on a nil value");
		}
	}

	[MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
	static Int32 get_isAlwaysUpdated(IntPtr L)
	{
		object o = null;

		try
		{
			o = ToLua.ToObject(L, 1);
			UISysParticleQue obj = (UISysParticleQue)o;
			Boolean ret = obj.isAlwaysUpdated;
			LuaDLL.lua_pushboolean(L, ret);
			return 1;
		}
		catch(Exception e)
		{
			return LuaDLL.toluaL_exception(L, e, o, "attempt to index isAlwaysUpdated on a nil value");
		}
	}

	[MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
	static Int32 get_updateTime(IntPtr L)
	{
		object o = null;

		try
		{
			o = ToLua.ToObject(L, 1);
			UISysParticleQue obj = (UISysParticleQue)o;
			float ret = obj.updateTime;
			// The float field is pushed as a Lua number.
			LuaDLL.lua_pushnumber(L, ret);
			return 1;
		}
		catch(Exception e)
		{
			return LuaDLL.toluaL_exception(L, e, o, "attempt to index updateTime on a nil value");
		}
	}

	[MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
	static Int32 set_widget(IntPtr L)
	{
		object o = null;

		try
		{
			o = ToLua.ToObject(L, 1);
			UISysParticleQue obj = (UISysParticleQue)o;
			// CheckObject validates slot 2 as a UIWidget before it is assigned.
			UIWidget arg0 = (UIWidget)ToLua.CheckObject<UIWidget>(L, 2);
			// Only the field changes. The queue is recomputed from the new widget on the next
			// FixRenderQueue call.
			obj.widget = arg0;
			return 0;
		}
		catch(Exception e)
		{
			return LuaDLL.toluaL_exception(L, e, o, "attempt to index widget on a nil value");
		}
	}

	[MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
	static Int32 set_panel(IntPtr L)
	{
		object o = null;

		try
		{
			o = ToLua.ToObject(L, 1);
			UISysParticleQue obj = (UISysParticleQue)o;
			UIPanel arg0 = (UIPanel)ToLua.CheckObject<UIPanel>(L, 2);
			obj.panel = arg0;
			return 0;
		}
		catch(Exception e)
		{
			return LuaDLL.toluaL_exception(L, e, o, "attempt to index panel on a nil value");
		}
	}

	[MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
	static Int32 set_renderQueue(IntPtr L)
	{
		object o = null;

		try
		{
			o = ToLua.ToObject(L, 1);
			UISysParticleQue obj = (UISysParticleQue)o;
			// The int cast truncates the double, so 3001.7 becomes 3001. The next full pass
			// overwrites a value set here whenever a widget draw call or a panel is available.
			Int32 arg0 = (int)LuaDLL.luaL_checknumber(L, 2);
			obj.renderQueue = arg0;
			return 0;
		}
		catch(Exception e)
		{
			return LuaDLL.toluaL_exception(L, e, o, "attempt to index renderQueue on a nil value");
		}
	}

	[MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
	static Int32 set_mInitFlag(IntPtr L)
	{
		object o = null;

		try
		{
			o = ToLua.ToObject(L, 1);
			UISysParticleQue obj = (UISysParticleQue)o;
			// Setting it to false makes Update run full passes every frame again until
			// initialisation settles.
			Boolean arg0 = LuaDLL.luaL_checkboolean(L, 2);
			obj.mInitFlag = arg0;
			return 0;
		}
		catch(Exception e)
		{
			return LuaDLL.toluaL_exception(L, e, o, "attempt to index mInitFlag on a nil value");
		}
	}

	[MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
	static Int32 set_m_AddQueue(IntPtr L)
	{
		object o = null;

		try
		{
			o = ToLua.ToObject(L, 1);
			UISysParticleQue obj = (UISysParticleQue)o;
			// Truncated like renderQueue, and it takes effect on the next FixRenderQueue.
			Int32 arg0 = (int)LuaDLL.luaL_checknumber(L, 2);
			obj.m_AddQueue = arg0;
			return 0;
		}
		catch(Exception e)
		{
			return LuaDLL.toluaL_exception(L, e, o, "attempt to index m_AddQueue on a nil value");
		}
	}

	[MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
	static Int32 set_isWidget_Behind(IntPtr L)
	{
		object o = null;

		try
		{
			o = ToLua.ToObject(L, 1);
			UISysParticleQue obj = (UISysParticleQue)o;
			Boolean arg0 = LuaDLL.luaL_checkboolean(L, 2);
			// This changes only the formula; nothing is reapplied until FixRenderQueue runs.
			obj.isWidget_Behind = arg0;
			return 0;
		}
		catch(Exception e)
		{
			return LuaDLL.toluaL_exception(L, e, o, "attempt to index isWidget_Behind on a nil value");
		}
	}

	[MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
	static Int32 set_isAlwaysUpdated(IntPtr L)
	{
		object o = null;

		try
		{
			o = ToLua.ToObject(L, 1);
			UISysParticleQue obj = (UISysParticleQue)o;
			Boolean arg0 = LuaDLL.luaL_checkboolean(L, 2);
			// When true, Update starts the periodic pass once mInitFlag is true.
			obj.isAlwaysUpdated = arg0;
			return 0;
		}
		catch(Exception e)
		{
			return LuaDLL.toluaL_exception(L, e, o, "attempt to index isAlwaysUpdated on a nil value");
		}
	}

	[MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
	static Int32 set_updateTime(IntPtr L)
	{
		object o = null;

		try
		{
			o = ToLua.ToObject(L, 1);
			UISysParticleQue obj = (UISysParticleQue)o;
			// Seconds between periodic passes. Update compares it with the accumulated timer.
			float arg0 = (float)LuaDLL.luaL_checknumber(L, 2);
			obj.updateTime = arg0;
			return 0;
		}
		catch(Exception e)
		{
			return LuaDLL.toluaL_exception(L, e, o, "attempt to index updateTime on a nil value");
		}
	}
}

/*
 * Exposes QKUIQuad to Lua through ToLua. Register binds each Lua-visible name to a static stub
 * here. Each stub reads its arguments from the Lua stack, calls the matching member, pushes any
 * result and returns how many values it pushed. Method stubs check argument counts and types
 * strictly. Property accessors read self without a type check. Every stub converts a thrown
 * exception into a Lua error.
 */
using System;
using LuaInterface;

public class QKUIQuadWrap
{
	/// <summary>
	/// Registers QKUIQuad as a subclass of MonoBehaviour. Each RegFunction maps a Lua name to a
	/// stub, and each RegVar pairs a getter with a setter; everything between BeginClass and
	/// EndClass attaches to that class.
	/// </summary>
	public static void Register(LuaState L)
	{
		L.BeginClass(typeof(QKUIQuad), typeof(UnityEngine.MonoBehaviour));
		L.RegFunction("SetShaderInfo", SetShaderInfo);
		L.RegFunction("SetSize", SetSize);
		L.RegFunction("SetColliderEnable", SetColliderEnable);
		L.RegFunction("SetColorID", SetColorID);
		L.RegFunction("GetAllIDColor", GetAllIDColor);
		L.RegFunction("GetColorID", GetColorID);
		L.RegFunction("PlayAction", PlayAction);
		L.RegFunction("Get", Get);
		// Lets Lua == compare quads with Unity's object equality, under which a destroyed object
		// equals null.
		L.RegFunction("__eq", op_Equality);
		L.RegFunction("__tostring", ToLua.op_ToString);
		L.RegVar("m_mapSize", get_m_mapSize, set_m_mapSize);
		L.RegVar("changeColor", get_changeColor, set_changeColor);
		L.RegVar("colorShow", get_colorShow, set_colorShow);
		L.RegVar("m_ID", get_m_ID, set_m_ID);
		L.RegVar("isShowLine", get_isShowLine, set_isShowLine);
		// isOpen is static on QKUIQuad, so its accessors never read an instance.
		L.RegVar("isOpen", get_isOpen, set_isOpen);
		L.EndClass();
	}

	/// <summary>
	/// Checks the count first, then reads self at index 1 with a type check before converting the
	/// remaining arguments. This means a wrong call fails before any quad state changes.
	/// </summary>
	[MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
	static int SetShaderInfo(IntPtr L)
	{
		try
		{
			ToLua.CheckArgsCount(L, 2);
			QKUIQuad obj = (QKUIQuad)ToLua.CheckObject<QKUIQuad>(L, 1);
			UnityEngine.Material arg0 = (UnityEngine.Material)ToLua.CheckObject<UnityEngine.Material>(L, 2);
			obj.SetShaderInfo(arg0);
			return 0;
		}
		catch(Exception e)
		{
			return LuaDLL.toluaL_exception(L, e);
		}
	}

	[MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
	static int SetSize(IntPtr L)
	{
		try
		{
			ToLua.CheckArgsCount(L, 3);
			QKUIQuad obj = (QKUIQuad)ToLua.CheckObject<QKUIQuad>(L, 1);
			// Lua numbers are cast to int, truncating toward zero: 120.9 becomes 120.
			int arg0 = (int)LuaDLL.luaL_checknumber(L, 2);
			int arg1 = (int)LuaDLL.luaL_checknumber(L, 3);
			obj.SetSize(arg0, arg1);
			return 0;
		}
		catch(Exception e)
		{
			return LuaDLL.toluaL_exception(L, e);
		}
	}

	[MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
	static int SetColliderEnable(IntPtr L)
	{
		try
		{
			ToLua.CheckArgsCount(L, 2);
			QKUIQuad obj = (QKUIQuad)ToLua.CheckObject<QKUIQuad>(L, 1);
			bool arg0 = LuaDLL.luaL_checkboolean(L, 2);
			obj.SetColliderEnable(arg0);
			return 0;
		}
		catch(Exception e)
		{
			return LuaDLL.toluaL_exception(L, e);
		}
	}

	[MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
	static int SetColorID(IntPtr L)
	{
		try
		{
			ToLua.CheckArgsCount(L, 2);
			QKUIQuad obj = (QKUIQuad)ToLua.CheckObject<QKUIQuad>(L, 1);
			int arg0 = (int)LuaDLL.luaL_checknumber(L, 2);
			obj.SetColorID(arg0);
			return 0;
		}
		catch(Exception e)
		{
			return LuaDLL.toluaL_exception(L, e);
		}
	}

	[MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
	static int GetAllIDColor(IntPtr L)
	{
		try
		{
			// GetAllIDColor is an instance method, so Lua must pass a quad even though the result
			// does not depend on it.
			ToLua.CheckArgsCount(L, 1);
			QKUIQuad obj = (QKUIQuad)ToLua.CheckObject<QKUIQuad>(L, 1);
			string o = obj.GetAllIDColor();
			LuaDLL.lua_pushstring(L, o);
			return 1;
		}
		catch(Exception e)
		{
			return LuaDLL.toluaL_exception(L, e);
		}
	}

	[MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
	static int GetColorID(IntPtr L)
	{
		try
		{
			// Static, so the color itself is the only argument at index 1.
			ToLua.CheckArgsCount(L, 1);
			UnityEngine.Color arg0 = ToLua.ToColor(L, 1);
			int o = QKUIQuad.GetColorID(arg0);
			LuaDLL.lua_pushinteger(L, o);
			return 1;
		}
		catch(Exception e)
		{
			return LuaDLL.toluaL_exception(L, e);
		}
	}

	[MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
	static int PlayAction(IntPtr L)
	{
		try
		{
			ToLua.CheckArgsCount(L, 1);
			QKUIQuad obj = (QKUIQuad)ToLua.CheckObject<QKUIQuad>(L, 1);
			obj.PlayAction();
			return 0;
		}
		catch(Exception e)
		{
			return LuaDLL.toluaL_exception(L, e);
		}
	}

	[MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
	static int Get(IntPtr L)
	{
		try
		{
			// Pushes nil to Lua when no quad holds the ID.
			ToLua.CheckArgsCount(L, 1);
			int arg0 = (int)LuaDLL.luaL_checknumber(L, 1);
			QKUIQuad o = QKUIQuad.Get(arg0);
			ToLua.Push(L, o);
			return 1;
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
			// ToObject does no type check here, so any two Unity objects can be compared.
			UnityEngine.Object arg0 = (UnityEngine.Object)ToLua.ToObject(L, 1);
			UnityEngine.Object arg1 = (UnityEngine.Object)ToLua.ToObject(L, 2);
			bool o = arg0 == arg1;
			LuaDLL.lua_pushboolean(L, o);
			return 1;
		}
		catch(Exception e)
		{
			return LuaDLL.toluaL_exception(L, e);
		}
	}

	/// <summary>
	/// Getters cast with ToObject and no type check. A nil self fails on the field access and is
	/// reported with a message naming the field.
	/// </summary>
	[MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
	static int get_m_mapSize(IntPtr L)
	{
		object o = null;

		try
		{
			o = ToLua.ToObject(L, 1);
			QKUIQuad obj = (QKUIQuad)o;
			// Vector2 is a value type, so Lua receives a copy of the field.
			UnityEngine.Vector2 ret = obj.m_mapSize;
			ToLua.Push(L, ret);
			return 1;
		}
		catch(Exception e)
		{
			return LuaDLL.toluaL_exception(L, e, o, "attempt to index m_mapSize on a nil value");
		}
	}

	[MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
	static int get_changeColor(IntPtr L)
	{
		object o = null;

		try
		{
			o = ToLua.ToObject(L, 1);
			QKUIQuad obj = (QKUIQuad)o;
			UnityEngine.Color ret = obj.changeColor;
			ToLua.Push(L, ret);
			return 1;
		}
		catch(Exception e)
		{
			return LuaDLL.toluaL_exception(L, e, o, "attempt to index changeColor on a nil value");
		}
	}

	[MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
	static int get_colorShow(IntPtr L)
	{
		object o = null;

		try
		{
			o = ToLua.ToObject(L, 1);
			QKUIQuad obj = (QKUIQuad)o;
			float ret = obj.colorShow;
			LuaDLL.lua_pushnumber(L, ret);
			return 1;
		}
		catch(Exception e)
		{
			return LuaDLL.toluaL_exception(L, e, o, "attempt to index colorShow on a nil value");
		}
	}

	[MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
	static int get_m_ID(IntPtr L)
	{
		object o = null;

		try
		{
			o = ToLua.ToObject(L, 1);
			QKUIQuad obj = (QKUIQuad)o;
			int ret = obj.m_ID;
			LuaDLL.lua_pushinteger(L, ret);
			return 1;
		}
		catch(Exception e)
		{
			return LuaDLL.toluaL_exception(L, e, o, "attempt to index m_ID on a nil value");
		}
	}

	[MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
	static int get_isShowLine(IntPtr L)
	{
		object o = null;

		try
		{
			o = ToLua.ToObject(L, 1);
			QKUIQuad obj = (QKUIQuad)o;
			bool ret = obj.isShowLine;
			LuaDLL.lua_pushboolean(L, ret);
			return 1;
		}
		catch(Exception e)
		{
			return LuaDLL.toluaL_exception(L, e, o, "attempt to index isShowLine on a nil value");
		}
	}

	[MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
	static int get_isOpen(IntPtr L)
	{
		// Reads no object from the stack, because the field is static.
		try
		{
			LuaDLL.lua_pushboolean(L, QKUIQuad.isOpen);
			return 1;
		}
		catch(Exception e)
		{
			return LuaDLL.toluaL_exception(L, e);
		}
	}

	/// <summary>
	/// Setters take self at index 1 and the new value at index 2.
	/// </summary>
	[MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
	static int set_m_mapSize(IntPtr L)
	{
		object o = null;

		try
		{
			o = ToLua.ToObject(L, 1);
			QKUIQuad obj = (QKUIQuad)o;
			UnityEngine.Vector2 arg0 = ToLua.ToVector2(L, 2);
			obj.m_mapSize = arg0;
			return 0;
		}
		catch(Exception e)
		{
			return LuaDLL.toluaL_exception(L, e, o, "attempt to index m_mapSize on a nil value");
		}
	}

	[MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
	static int set_changeColor(IntPtr L)
	{
		object o = null;

		try
		{
			o = ToLua.ToObject(L, 1);
			QKUIQuad obj = (QKUIQuad)o;
			UnityEngine.Color arg0 = ToLua.ToColor(L, 2);
			obj.changeColor = arg0;
			return 0;
		}
		catch(Exception e)
		{
			return LuaDLL.toluaL_exception(L, e, o, "attempt to index changeColor on a nil value");
		}
	}

	[MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
	static int set_colorShow(IntPtr L)
	{
		object o = null;

		try
		{
			o = ToLua.ToObject(L, 1);
			QKUIQuad obj = (QKUIQuad)o;
			// luaL_checknumber raises a Lua error when the value is not a number.
			float arg0 = (float)LuaDLL.luaL_checknumber(L, 2);
			obj.colorShow = arg0;
			return 0;
		}
		catch(Exception e)
		{
			return LuaDLL.toluaL_exception(L, e, o, "attempt to index colorShow on a nil value");
		}
	}

	[MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
	static int set_m_ID(IntPtr L)
	{
		object o = null;

		try
		{
			o = ToLua.ToObject(L, 1);
			QKUIQuad obj = (QKUIQuad)o;
			// Assigns only the field: unlike SetColorID, it neither re-registers the quad nor
			// changes its color.
			int arg0 = (int)LuaDLL.luaL_checknumber(L, 2);
			obj.m_ID = arg0;
			return 0;
		}
		catch(Exception e)
		{
			return LuaDLL.toluaL_exception(L, e, o, "attempt to index m_ID on a nil value");
		}
	}

	[MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
	static int set_isShowLine(IntPtr L)
	{
		object o = null;

		try
		{
			o = ToLua.ToObject(L, 1);
			QKUIQuad obj = (QKUIQuad)o;
			bool arg0 = LuaDLL.luaL_checkboolean(L, 2);
			obj.isShowLine = arg0;
			return 0;
		}
		catch(Exception e)
		{
			return LuaDLL.toluaL_exception(L, e, o, "attempt to index isShowLine on a nil value");
		}
	}

	[MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
	static int set_isOpen(IntPtr L)
	{
		// Reads the new value from index 2 and ignores index 1, because the field is static.
		try
		{
			bool arg0 = LuaDLL.luaL_checkboolean(L, 2);
			QKUIQuad.isOpen = arg0;
			return 0;
		}
		catch(Exception e)
		{
			return LuaDLL.toluaL_exception(L, e);
		}
	}
}

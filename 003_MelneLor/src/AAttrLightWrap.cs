/*
 * Exposes AAttrLight to Lua through the tolua binding layer. Register fills a class table that
 * maps each Lua-visible name to one of the static callbacks here, plus five read-only fields.
 * Every callback except the constructor reads the receiver from Lua stack slot 1 and any arguments
 * from later slots. It then forwards them to the matching AAttrLight member and returns how many
 * values it pushed back to Lua. Any C# exception raised on the way is turned into a Lua error by
 * the catch block.
 */
using System;
using LuaInterface;

public class AAttrLightWrap
{
	/// <summary>
	/// All registrations sit between BeginClass and EndClass, which open and close the AAttrLight
	/// table. AAttrLight is declared with object as its base.
	/// </summary>
	public static void Register(LuaState luaState)
	{
		luaState.BeginClass(typeof(AAttrLight), typeof(object), null);
		luaState.RegFunction("JV", JV);
		luaState.RegFunction("SetV", SetV);
		luaState.RegFunction("JiaAddBFB", JiaAddBFB);
		luaState.RegFunction("JianAddBFB", JianAddBFB);
		luaState.RegFunction("SetAddBFB", SetAddBFB);
		luaState.RegFunction("JiaAddV", JiaAddV);
		luaState.RegFunction("JianAddV", JianAddV);
		luaState.RegFunction("SetAddV", SetAddV);
		luaState.RegFunction("GetAddV", GetAddV);
		luaState.RegFunction("GetAddBFB", GetAddBFB);
		luaState.RegFunction("GetBaseV", GetBaseV);
		luaState.RegFunction("SetBaseV", SetBaseV);
		luaState.RegFunction("ToFloat", ToFloat);
		luaState.RegFunction("Merge", Merge);
		luaState.RegFunction("New", _CreateAAttrLight);
		// Lets Lua's tostring and print render the object through the shared ToLua helper.
		luaState.RegFunction("__tostring", ToLua.op_ToString);
		// Passing null as the setter leaves each field readable but not assignable from Lua.
		// Lowercase addBFB/addV and capitalised AddBFB/AddV are separate keys because Lua names
		// are case-sensitive, so each has its own getter.
		luaState.RegVar("addBFB", get_addBFB, null);
		luaState.RegVar("addV", get_addV, null);
		luaState.RegVar("AddV", get_AddV, null);
		luaState.RegVar("AddBFB", get_AddBFB, null);
		luaState.RegVar("BaseV", get_BaseV, null);
		luaState.EndClass();
	}

	/// <summary>
	/// Backs AAttrLight.New and accepts only the zero-argument form. AAttrLight.New() builds an
	/// object, while AAttrLight.New(5), or a colon call that passes the table, raises the
	/// invalid-arguments error.
	/// </summary>
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int _CreateAAttrLight(IntPtr luaState)
	{
		try
		{
			int num = LuaDLL.lua_gettop(luaState);
			if (num == 0)
			{
				global::AAttrLight obj = new global::AAttrLight();
				ToLua.PushObject(luaState, obj);
				return 1;
			}
			return LuaDLL.luaL_throw(luaState, "invalid arguments to ctor method: AAttrLight.New");
		}
		catch (Exception e)
		{
			// Converts the C# exception into a Lua error rather than letting it unwind through the
			// native Lua call.
			return LuaDLL.toluaL_exception(luaState, e);
		}
	}

	/// <summary>
	/// Called from Lua as obj:JV(n), which puts the receiver in slot 1 and the number in slot 2.
	/// Exactly two stack values are required.
	/// </summary>
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int JV(IntPtr luaState)
	{
		try
		{
			ToLua.CheckArgsCount(luaState, 2);
			global::AAttrLight obj = (global::AAttrLight)ToLua.CheckObject<global::AAttrLight>(luaState, 1);
			// The cast truncates the Lua number toward zero, so 3.7 arrives as 3 and -3.7 as -3.
			int v = (int)LuaDLL.luaL_checknumber(luaState, 2);
			obj.JV(v);
			// Returns 0 because nothing is pushed back to Lua.
			return 0;
		}
		catch (Exception e)
		{
			return LuaDLL.toluaL_exception(luaState, e);
		}
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int SetV(IntPtr luaState)
	{
		try
		{
			ToLua.CheckArgsCount(luaState, 2);
			global::AAttrLight obj = (global::AAttrLight)ToLua.CheckObject<global::AAttrLight>(luaState, 1);
			// Uses the same int truncation as JV, so 2.9 is passed on as 2.
			int v = (int)LuaDLL.luaL_checknumber(luaState, 2);
			obj.SetV(v);
			return 0;
		}
		catch (Exception e)
		{
			return LuaDLL.toluaL_exception(luaState, e);
		}
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int JiaAddBFB(IntPtr luaState)
	{
		try
		{
			ToLua.CheckArgsCount(luaState, 2);
			global::AAttrLight obj = (global::AAttrLight)ToLua.CheckObject<global::AAttrLight>(luaState, 1);
			// Lua numbers are doubles, and narrowing to float can lose precision on very large or
			// finely fractional values. The same applies to the other float-taking wrappers below.
			float num = (float)LuaDLL.luaL_checknumber(luaState, 2);
			obj.JiaAddBFB(num);
			return 0;
		}
		catch (Exception e)
		{
			return LuaDLL.toluaL_exception(luaState, e);
		}
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int JianAddBFB(IntPtr luaState)
	{
		try
		{
			ToLua.CheckArgsCount(luaState, 2);
			global::AAttrLight obj = (global::AAttrLight)ToLua.CheckObject<global::AAttrLight>(luaState, 1);
			float num = (float)LuaDLL.luaL_checknumber(luaState, 2);
			obj.JianAddBFB(num);
			return 0;
		}
		catch (Exception e)
		{
			return LuaDLL.toluaL_exception(luaState, e);
		}
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int SetAddBFB(IntPtr luaState)
	{
		try
		{
			ToLua.CheckArgsCount(luaState, 2);
			global::AAttrLight obj = (global::AAttrLight)ToLua.CheckObject<global::AAttrLight>(luaState, 1);
			float num = (float)LuaDLL.luaL_checknumber(luaState, 2);
			obj.SetAddBFB(num);
			return 0;
		}
		catch (Exception e)
		{
			return LuaDLL.toluaL_exception(luaState, e);
		}
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int JiaAddV(IntPtr luaState)
	{
		try
		{
			ToLua.CheckArgsCount(luaState, 2);
			global::AAttrLight obj = (global::AAttrLight)ToLua.CheckObject<global::AAttrLight>(luaState, 1);
			float num = (float)LuaDLL.luaL_checknumber(luaState, 2);
			obj.JiaAddV(num);
			return 0;
		}
		catch (Exception e)
		{
			return LuaDLL.toluaL_exception(luaState, e);
		}
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int JianAddV(IntPtr luaState)
	{
		try
		{
			ToLua.CheckArgsCount(luaState, 2);
			global::AAttrLight obj = (global::AAttrLight)ToLua.CheckObject<global::AAttrLight>(luaState, 1);
			float num = (float)LuaDLL.luaL_checknumber(luaState, 2);
			obj.JianAddV(num);
			return 0;
		}
		catch (Exception e)
		{
			return LuaDLL.toluaL_exception(luaState, e);
		}
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int SetAddV(IntPtr luaState)
	{
		try
		{
			ToLua.CheckArgsCount(luaState, 2);
			global::AAttrLight obj = (global::AAttrLight)ToLua.CheckObject<global::AAttrLight>(luaState, 1);
			float num = (float)LuaDLL.luaL_checknumber(luaState, 2);
			obj.SetAddV(num);
			return 0;
		}
		catch (Exception e)
		{
			return LuaDLL.toluaL_exception(luaState, e);
		}
	}

	/// <summary>
	/// Expects only the receiver, as in obj:GetAddV(). It pushes the float result and reports one
	/// return value. GetAddBFB, GetBaseV and ToFloat follow the same pattern.
	/// </summary>
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int GetAddV(IntPtr luaState)
	{
		try
		{
			ToLua.CheckArgsCount(luaState, 1);
			global::AAttrLight obj = (global::AAttrLight)ToLua.CheckObject<global::AAttrLight>(luaState, 1);
			float addV = obj.GetAddV();
			LuaDLL.lua_pushnumber(luaState, addV);
			return 1;
		}
		catch (Exception e)
		{
			return LuaDLL.toluaL_exception(luaState, e);
		}
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int GetAddBFB(IntPtr luaState)
	{
		try
		{
			ToLua.CheckArgsCount(luaState, 1);
			global::AAttrLight obj = (global::AAttrLight)ToLua.CheckObject<global::AAttrLight>(luaState, 1);
			float addBFB = obj.GetAddBFB();
			LuaDLL.lua_pushnumber(luaState, addBFB);
			return 1;
		}
		catch (Exception e)
		{
			return LuaDLL.toluaL_exception(luaState, e);
		}
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int GetBaseV(IntPtr luaState)
	{
		try
		{
			ToLua.CheckArgsCount(luaState, 1);
			global::AAttrLight obj = (global::AAttrLight)ToLua.CheckObject<global::AAttrLight>(luaState, 1);
			float baseV = obj.GetBaseV();
			LuaDLL.lua_pushnumber(luaState, baseV);
			return 1;
		}
		catch (Exception e)
		{
			return LuaDLL.toluaL_exception(luaState, e);
		}
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int SetBaseV(IntPtr luaState)
	{
		try
		{
			ToLua.CheckArgsCount(luaState, 2);
			global::AAttrLight obj = (global::AAttrLight)ToLua.CheckObject<global::AAttrLight>(luaState, 1);
			float num = (float)LuaDLL.luaL_checknumber(luaState, 2);
			obj.SetBaseV(num);
			return 0;
		}
		catch (Exception e)
		{
			return LuaDLL.toluaL_exception(luaState, e);
		}
	}

	/// <summary>
	/// Reduces the attribute to a single float through AAttrLight.ToFloat and hands it to Lua as
	/// one number.
	/// </summary>
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int ToFloat(IntPtr luaState)
	{
		try
		{
			ToLua.CheckArgsCount(luaState, 1);
			global::AAttrLight obj = (global::AAttrLight)ToLua.CheckObject<global::AAttrLight>(luaState, 1);
			float num = obj.ToFloat();
			LuaDLL.lua_pushnumber(luaState, num);
			return 1;
		}
		catch (Exception e)
		{
			return LuaDLL.toluaL_exception(luaState, e);
		}
	}

	/// <summary>
	/// Dispatches on argument count. obj:Merge(attr, flag) gives three stack values and uses a
	/// weight of 1, while obj:Merge(attr, flag, 0.5) gives four and forwards 0.5. Any other count
	/// raises an error.
	/// </summary>
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int Merge(IntPtr luaState)
	{
		try
		{
			int num = LuaDLL.lua_gettop(luaState);
			if (num == 3)
			{
				global::AAttrLight obj = (global::AAttrLight)ToLua.CheckObject<global::AAttrLight>(luaState, 1);
				// The second argument is checked only as I_AAttr, so it need not be another
				// AAttrLight.
				global::I_AAttr attr = (global::I_AAttr)ToLua.CheckObject<global::I_AAttr>(luaState, 2);
				bool isPenetrate = LuaDLL.luaL_checkboolean(luaState, 3);
				obj.Merge(attr, isPenetrate, 1f);
				return 0;
			}
			if (num == 4)
			{
				global::AAttrLight obj2 = (global::AAttrLight)ToLua.CheckObject<global::AAttrLight>(luaState, 1);
				global::I_AAttr attr2 = (global::I_AAttr)ToLua.CheckObject<global::I_AAttr>(luaState, 2);
				bool isPenetrate2 = LuaDLL.luaL_checkboolean(luaState, 3);
				float num2 = (float)LuaDLL.luaL_checknumber(luaState, 4);
				obj2.Merge(attr2, isPenetrate2, num2);
				return 0;
			}
			return LuaDLL.luaL_throw(luaState, "invalid arguments to method: AAttrLight.Merge");
		}
		catch (Exception e)
		{
			return LuaDLL.toluaL_exception(luaState, e);
		}
	}

	/// <summary>
	/// Field getters take slot 1 with ToObject and then cast it. If slot 1 is nil or not an
	/// AAttrLight, the cast or member read throws. The catch then reports it as an index on a nil
	/// value, passing obj along for the message.
	/// </summary>
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int get_addBFB(IntPtr luaState)
	{
		object obj = null;
		try
		{
			obj = ToLua.ToObject(luaState, 1);
			global::AAttrLight light = (global::AAttrLight)obj;
			float addBFB = light.addBFB;
			LuaDLL.lua_pushnumber(luaState, addBFB);
			return 1;
		}
		catch (Exception e)
		{
			return LuaDLL.toluaL_exception(luaState, e, obj, "attempt to index addBFB on a nil value");
		}
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int get_addV(IntPtr luaState)
	{
		object obj = null;
		try
		{
			obj = ToLua.ToObject(luaState, 1);
			global::AAttrLight light = (global::AAttrLight)obj;
			float num = light.addV;
			LuaDLL.lua_pushnumber(luaState, num);
			return 1;
		}
		catch (Exception e)
		{
			return LuaDLL.toluaL_exception(luaState, e, obj, "attempt to index addV on a nil value");
		}
	}

	/// <summary>
	/// Reads the capitalised AddV member, which is a separate entry from the lowercase addV field
	/// read above.
	/// </summary>
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int get_AddV(IntPtr luaState)
	{
		object obj = null;
		try
		{
			obj = ToLua.ToObject(luaState, 1);
			global::AAttrLight light = (global::AAttrLight)obj;
			float value = light.AddV;
			LuaDLL.lua_pushnumber(luaState, value);
			return 1;
		}
		catch (Exception e)
		{
			return LuaDLL.toluaL_exception(luaState, e, obj, "attempt to index AddV on a nil value");
		}
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int get_AddBFB(IntPtr luaState)
	{
		object obj = null;
		try
		{
			obj = ToLua.ToObject(luaState, 1);
			global::AAttrLight light = (global::AAttrLight)obj;
			float value = light.AddBFB;
			LuaDLL.lua_pushnumber(luaState, value);
			return 1;
		}
		catch (Exception e)
		{
			return LuaDLL.toluaL_exception(luaState, e, obj, "attempt to index AddBFB on a nil value");
		}
	}

	/// <summary>
	/// Same pattern as the other getters, exposing BaseV to Lua as a read-only number.
	/// </summary>
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int get_BaseV(IntPtr luaState)
	{
		object obj = null;
		try
		{
			obj = ToLua.ToObject(luaState, 1);
			global::AAttrLight light = (global::AAttrLight)obj;
			float baseV = light.BaseV;
			LuaDLL.lua_pushnumber(luaState, baseV);
			return 1;
		}
		catch (Exception e)
		{
			return LuaDLL.toluaL_exception(luaState, e, obj, "attempt to index BaseV on a nil value");
		}
	}
}

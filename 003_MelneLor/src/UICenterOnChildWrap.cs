/*
 * Exposes the UICenterOnChild component to Lua through the ToLua bridge: Register builds the Lua
 * class table once, and every other static method is a native callback that Lua calls with its
 * arguments on the stack at L. Each callback reads the component from stack slot 1, converts the
 * remaining slots to C# values, calls the matching member and pushes any result back. The int it
 * returns is how many values it left on the stack for Lua. Any exception is caught and turned into
 * a Lua error through toluaL_exception rather than being allowed to unwind into native code.
 */
using System;
using LuaInterface;
using UnityEngine;
using ToLua = LuaInterface.ToLua;

/// <summary>
/// Holds no state; all members are static callbacks that share only the LuaState passed to them.
/// </summary>
public class UICenterOnChildWrap
{
	/// <summary>
	/// Must run while the LuaState is being set up, before Lua code touches UICenterOnChild; each
	/// RegFunction or RegVar between BeginClass and EndClass lands in the same class table.
	/// </summary>
	public static void Register(LuaState L)
	{
		// Naming MonoBehaviour as the base lets Lua look up members this wrapper does not register
		// on the base class's table.
		L.BeginClass(typeof(UICenterOnChild), typeof(MonoBehaviour), null);
		L.RegFunction("Recenter", new LuaCSFunction(Recenter));
		L.RegFunction("SendToLua", new LuaCSFunction(SendToLua));
		L.RegFunction("CenterOn", new LuaCSFunction(CenterOn));
		L.RegFunction("SetLuaCallBack", new LuaCSFunction(SetLuaCallBack));
		// __eq lets a Lua == between two wrapped components go through op_Equality instead of
		// comparing the Lua userdata.
		L.RegFunction("__eq", new LuaCSFunction(op_Equality));
		L.RegFunction("__tostring", new LuaCSFunction(ToLua.op_ToString));
		L.RegVar("IsScale", new LuaCSFunction(get_IsScale), new LuaCSFunction(set_IsScale));
		L.RegVar("springStrength", new LuaCSFunction(get_springStrength), new LuaCSFunction(set_springStrength));
		L.RegVar("nextPageThreshold", new LuaCSFunction(get_nextPageThreshold), new LuaCSFunction(set_nextPageThreshold));
		L.RegVar("onFinished", new LuaCSFunction(get_onFinished), new LuaCSFunction(set_onFinished));
		L.RegVar("onCenter", new LuaCSFunction(get_onCenter), new LuaCSFunction(set_onCenter));
		// Passing null as the setter makes CenteredObject and centeredObject read-only from Lua.
		L.RegVar("CenteredObject", new LuaCSFunction(get_CenteredObject), null);
		L.RegVar("centeredObject", new LuaCSFunction(get_centeredObject), null);
		// Registered as a function, so Lua can build an OnCenterCallback delegate from a Lua
		// function before assigning it to onCenter.
		L.RegFunction("OnCenterCallback", new LuaCSFunction(UICenterOnChild_OnCenterCallback));
		L.EndClass();
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	private static int Recenter(IntPtr L)
	{
		try
		{
			// CheckArgsCount raises a Lua error unless exactly one value (the component itself)
			// was passed, so calling with a dot instead of a colon fails here.
			ToLua.CheckArgsCount(L, 1);
			UICenterOnChild uICenterOnChild = (UICenterOnChild)ToLua.CheckObject<UICenterOnChild>(L, 1);
			uICenterOnChild.Recenter();
			return 0;
		}
		catch (Exception arg)
		{
			return LuaDLL.toluaL_exception(L, arg);
		}
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	private static int SendToLua(IntPtr L)
	{
		try
		{
			ToLua.CheckArgsCount(L, 2);
			UICenterOnChild uICenterOnChild = (UICenterOnChild)ToLua.CheckObject<UICenterOnChild>(L, 1);
			// The second argument must be a GameObject or the check raises; it is handed on under
			// the name script.
			GameObject script = (GameObject)ToLua.CheckObject(L, 2, typeof(GameObject));
			uICenterOnChild.SendToLua(script);
			return 0;
		}
		catch (Exception arg)
		{
			return LuaDLL.toluaL_exception(L, arg);
		}
	}

	[MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
	private static int CenterOn(IntPtr L)
	{
		try
		{
			ToLua.CheckArgsCount(L, 2);
			UICenterOnChild uICenterOnChild = (UICenterOnChild)ToLua.CheckObject<UICenterOnChild>(L, 1);
			Transform target = (Transform)ToLua.CheckObject<Transform>(L, 2);
			uICenterOnChild.CenterOn(target);
			return 0;
		}
		catch (Exception arg)
		{
			return LuaDLL.toluaL_exception(L, arg);
		}
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	private static int SetLuaCallBack(IntPtr L)
	{
		try
		{
			// Expects self, a value of any Lua type, and a function; ToVarObject does not restrict
			// the type of the middle argument.
			ToLua.CheckArgsCount(L, 3);
			UICenterOnChild uICenterOnChild = (UICenterOnChild)ToLua.CheckObject<UICenterOnChild>(L, 1);
			object param = ToLua.ToVarObject(L, 2);
			LuaFunction fun = ToLua.CheckLuaFunction(L, 3);
			uICenterOnChild.SetLuaCallBack(param, fun);
			return 0;
		}
		catch (Exception arg)
		{
			return LuaDLL.toluaL_exception(L, arg);
		}
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	private static int op_Equality(IntPtr L)
	{
		try
		{
			ToLua.CheckArgsCount(L, 2);
			// ToObject does no type check, so any two wrapped objects can be compared; the cast
			// throws only if one is not a UnityEngine.Object.
			UnityEngine.Object y = (UnityEngine.Object)ToLua.ToObject(L, 1);
			UnityEngine.Object obj = (UnityEngine.Object)ToLua.ToObject(L, 2);
			// This uses UnityEngine.Object's overloaded ==, so a destroyed component compares
			// equal to nil rather than only by reference.
			bool b = y == obj;
			LuaDLL.lua_pushboolean(L, b);
			return 1;
		}
		catch (Exception arg)
		{
			return LuaDLL.toluaL_exception(L, arg);
		}
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	private static int get_IsScale(IntPtr L)
	{
		// Declared outside the try so the catch can pass the object to toluaL_exception; the
		// message given describes the nil case, where the cast yields null and the property read
		// throws.
		object obj = null;
		try
		{
			obj = ToLua.ToObject(L, 1);
			UICenterOnChild uICenterOnChild = (UICenterOnChild)obj;
			bool isScale = uICenterOnChild.IsScale;
			LuaDLL.lua_pushboolean(L, isScale);
			return 1;
		}
		catch (Exception e)
		{
			return LuaDLL.toluaL_exception(L, e, obj, "attempt to index IsScale on a nil value");
		}
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	private static int get_springStrength(IntPtr L)
	{
		object obj = null;
		try
		{
			obj = ToLua.ToObject(L, 1);
			UICenterOnChild uICenterOnChild = (UICenterOnChild)obj;
			float num = uICenterOnChild.springStrength;
			LuaDLL.lua_pushnumber(L, num);
			return 1;
		}
		catch (Exception e)
		{
			return LuaDLL.toluaL_exception(L, e, obj, "attempt to index springStrength on a nil value");
		}
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	private static int get_nextPageThreshold(IntPtr L)
	{
		object obj = null;
		try
		{
			obj = ToLua.ToObject(L, 1);
			UICenterOnChild uICenterOnChild = (UICenterOnChild)obj;
			float num = uICenterOnChild.nextPageThreshold;
			LuaDLL.lua_pushnumber(L, num);
			return 1;
		}
		catch (Exception e)
		{
			return LuaDLL.toluaL_exception(L, e, obj, "attempt to index nextPageThreshold on a nil value");
		}
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	private static int get_onFinished(IntPtr L)
	{
		object obj = null;
		try
		{
			obj = ToLua.ToObject(L, 1);
			UICenterOnChild uICenterOnChild = (UICenterOnChild)obj;
			SpringPanel.OnFinished onFinished = uICenterOnChild.onFinished;
			ToLua.Push(L, onFinished);
			return 1;
		}
		catch (Exception e)
		{
			return LuaDLL.toluaL_exception(L, e, obj, "attempt to index onFinished on a nil value");
		}
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	private static int get_onCenter(IntPtr L)
	{
		object obj = null;
		try
		{
			obj = ToLua.ToObject(L, 1);
			UICenterOnChild uICenterOnChild = (UICenterOnChild)obj;
			UICenterOnChild.OnCenterCallback onCenter = uICenterOnChild.onCenter;
			ToLua.Push(L, onCenter);
			return 1;
		}
		catch (Exception e)
		{
			return LuaDLL.toluaL_exception(L, e, obj, "attempt to index onCenter on a nil value");
		}
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	private static int get_CenteredObject(IntPtr L)
	{
		object obj = null;
		try
		{
			obj = ToLua.ToObject(L, 1);
			UICenterOnChild uICenterOnChild = (UICenterOnChild)obj;
			GameObject centeredObject = uICenterOnChild.CenteredObject;
			// PushSealed is used because GameObject is a sealed type, so no subtype lookup is
			// needed when wrapping it.
			ToLua.PushSealed(L, centeredObject);
			return 1;
		}
		catch (Exception e)
		{
			return LuaDLL.toluaL_exception(L, e, obj, "attempt to index CenteredObject on a nil value");
		}
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	private static int get_centeredObject(IntPtr L)
	{
		object obj = null;
		try
		{
			obj = ToLua.ToObject(L, 1);
			UICenterOnChild uICenterOnChild = (UICenterOnChild)obj;
			GameObject centeredObject = uICenterOnChild.centeredObject;
			ToLua.PushSealed(L, centeredObject);
			return 1;
		}
		catch (Exception e)
		{
			return LuaDLL.toluaL_exception(L, e, obj, "attempt to index centeredObject on a nil value");
		}
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	private static int set_IsScale(IntPtr L)
	{
		object obj = null;
		try
		{
			obj = ToLua.ToObject(L, 1);
			UICenterOnChild uICenterOnChild = (UICenterOnChild)obj;
			// luaL_checkboolean raises a Lua error if slot 2 is not a boolean, so the property is
			// left unchanged.
			bool isScale = LuaDLL.luaL_checkboolean(L, 2);
			uICenterOnChild.IsScale = isScale;
			return 0;
		}
		catch (Exception e)
		{
			return LuaDLL.toluaL_exception(L, e, obj, "attempt to index IsScale on a nil value");
		}
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	private static int set_springStrength(IntPtr L)
	{
		object obj = null;
		try
		{
			obj = ToLua.ToObject(L, 1);
			UICenterOnChild uICenterOnChild = (UICenterOnChild)obj;
			// Lua numbers arrive as double and are narrowed to float, so very precise values lose
			// digits; a non-number in slot 2 raises before assignment.
			float springStrength = (float)LuaDLL.luaL_checknumber(L, 2);
			uICenterOnChild.springStrength = springStrength;
			return 0;
		}
		catch (Exception e)
		{
			return LuaDLL.toluaL_exception(L, e, obj, "attempt to index springStrength on a nil value");
		}
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	private static int set_nextPageThreshold(IntPtr L)
	{
		object obj = null;
		try
		{
			obj = ToLua.ToObject(L, 1);
			UICenterOnChild uICenterOnChild = (UICenterOnChild)obj;
			float nextPageThreshold = (float)LuaDLL.luaL_checknumber(L, 2);
			uICenterOnChild.nextPageThreshold = nextPageThreshold;
			return 0;
		}
		catch (Exception e)
		{
			return LuaDLL.toluaL_exception(L, e, obj, "attempt to index nextPageThreshold on a nil value");
		}
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	private static int set_onFinished(IntPtr L)
	{
		object obj = null;
		try
		{
			obj = ToLua.ToObject(L, 1);
			UICenterOnChild uICenterOnChild = (UICenterOnChild)obj;
			// CheckDelegate accepts a value already of this delegate type or one that ToLua can
			// convert to it; anything else raises before the field is overwritten.
			SpringPanel.OnFinished onFinished = (SpringPanel.OnFinished)ToLua.CheckDelegate<SpringPanel.OnFinished>(L, 2);
			uICenterOnChild.onFinished = onFinished;
			return 0;
		}
		catch (Exception e)
		{
			return LuaDLL.toluaL_exception(L, e, obj, "attempt to index onFinished on a nil value");
		}
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	private static int set_onCenter(IntPtr L)
	{
		object obj = null;
		try
		{
			obj = ToLua.ToObject(L, 1);
			UICenterOnChild uICenterOnChild = (UICenterOnChild)obj;
			UICenterOnChild.OnCenterCallback onCenter = (UICenterOnChild.OnCenterCallback)ToLua.CheckDelegate<UICenterOnChild.OnCenterCallback>(L, 2);
			uICenterOnChild.onCenter = onCenter;
			return 0;
		}
		catch (Exception e)
		{
			return LuaDLL.toluaL_exception(L, e, obj, "attempt to index onCenter on a nil value");
		}
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	private static int UICenterOnChild_OnCenterCallback(IntPtr L)
	{
		try
		{
			// lua_gettop gives the number of arguments, which picks between the unbound and
			// self-bound forms below.
			int num = LuaDLL.lua_gettop(L);
			LuaFunction fun = ToLua.CheckLuaFunction(L, 1);
			if (num == 1)
			{
				// Called as OnCenterCallback(f), the delegate invokes f with only the callback's
				// own arguments.
				Delegate o = DelegateTraits<UICenterOnChild.OnCenterCallback>.Create(fun);
				ToLua.Push(L, o);
			}
			else
			{
				// Called as OnCenterCallback(f, t), t must be a table and is bound as self, so f
				// is invoked like a method on t; any arguments beyond the second are ignored.
				LuaTable self = ToLua.CheckLuaTable(L, 2);
				Delegate o2 = DelegateTraits<UICenterOnChild.OnCenterCallback>.Create(fun, self);
				ToLua.Push(L, o2);
			}
			// Both branches push exactly one delegate, so one result is reported to Lua.
			return 1;
		}
		catch (Exception arg)
		{
			return LuaDLL.toluaL_exception(L, arg);
		}
	}
}

/*
 * Exposes the UIEventType enum to Lua through the ToLua binding layer. Register builds an enum
 * table in which each member name is a read-only variable whose getter pushes the matching value.
 * It also adds an IntToEnum function, then installs type-check and push hooks so other wrapped
 * methods can accept and return UIEventType. Each getter and IntToEnum is a Lua C function that
 * leaves one value on the Lua stack and returns 1 as its result count.
 */
using LuaInterface;
using System;
using UnityEngine;

public class UIEventTypeWrap
{
	public static void Register(LuaState L)
	{
		// BeginEnum and EndEnum must bracket the registrations; passing null as the setter makes
		// every member read-only from Lua.
		L.BeginEnum(typeof(UIEventType));
		L.RegVar("None", get_None, null);
		L.RegVar("Submit", get_Submit, null);
		L.RegVar("Click", get_Click, null);
		L.RegVar("DoubleClick", get_DoubleClick, null);
		L.RegVar("Hover", get_Hover, null);
		L.RegVar("Press", get_Press, null);
		L.RegVar("Select", get_Select, null);
		L.RegVar("Scroll", get_Scroll, null);
		L.RegVar("DragStart", get_DragStart, null);
		L.RegVar("Drag", get_Drag, null);
		L.RegVar("DragOver", get_DragOver, null);
		L.RegVar("DragOut", get_DragOut, null);
		L.RegVar("DragEnd", get_DragEnd, null);
		L.RegVar("Drop", get_Drop, null);
		L.RegVar("Key", get_Key, null);
		L.RegVar("Tooltip", get_Tooltip, null);
		L.RegVar("LinkClick", get_LinkClick, null);
		L.RegVar("PixelClick", get_PixelClick, null);
		L.RegVar("PixelPress", get_PixelPress, null);
		L.RegVar("SelectionChange", get_SelectionChange, null);
		L.RegVar("LongPress", get_LongPress, null);
		L.RegVar("DragUpdate", get_DragUpdate, null);
		L.RegFunction("IntToEnum", IntToEnum);
		L.EndEnum();
		// Assigning these generic hooks lets typed ToLua checks and pushes of UIEventType use the
		// enum-specific routines below; they are set only after the enum table has been closed.
		TypeTraits<UIEventType>.Check = CheckType;
		StackTraits<UIEventType>.Push = Push;
	}

	private static void Push(IntPtr L, UIEventType arg)
	{
		ToLua.Push(L, arg);
	}

	private static bool CheckType(IntPtr L, int pos)
	{
		// Reports whether the stack slot at pos holds a value that can be read as this enum type.
		return TypeChecker.CheckEnumType(typeof(UIEventType), L, pos);
	}

	/// <summary>
	/// MonoPInvokeCallback lets this static method be called back from native Lua code under AOT
	/// compilation; every getter below follows the same pattern of pushing one constant and
	/// returning 1.
	/// </summary>
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	private static int get_None(IntPtr L)
	{
		ToLua.Push(L, UIEventType.None);
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	private static int get_Submit(IntPtr L)
	{
		ToLua.Push(L, UIEventType.Submit);
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	private static int get_Click(IntPtr L)
	{
		ToLua.Push(L, UIEventType.Click);
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	private static int get_DoubleClick(IntPtr L)
	{
		ToLua.Push(L, UIEventType.DoubleClick);
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	private static int get_Hover(IntPtr L)
	{
		ToLua.Push(L, UIEventType.Hover);
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	private static int get_Press(IntPtr L)
	{
		ToLua.Push(L, UIEventType.Press);
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	private static int get_Select(IntPtr L)
	{
		ToLua.Push(L, UIEventType.Select);
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	private static int get_Scroll(IntPtr L)
	{
		ToLua.Push(L, UIEventType.Scroll);
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	private static int get_DragStart(IntPtr L)
	{
		ToLua.Push(L, UIEventType.DragStart);
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	private static int get_Drag(IntPtr L)
	{
		ToLua.Push(L, UIEventType.Drag);
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	private static int get_DragOver(IntPtr L)
	{
		ToLua.Push(L, UIEventType.DragOver);
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	private static int get_DragOut(IntPtr L)
	{
		ToLua.Push(L, UIEventType.DragOut);
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	private static int get_DragEnd(IntPtr L)
	{
		ToLua.Push(L, UIEventType.DragEnd);
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	private static int get_Drop(IntPtr L)
	{
		ToLua.Push(L, UIEventType.Drop);
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	private static int get_Key(IntPtr L)
	{
		ToLua.Push(L, UIEventType.Key);
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	private static int get_Tooltip(IntPtr L)
	{
		ToLua.Push(L, UIEventType.Tooltip);
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	private static int get_LinkClick(IntPtr L)
	{
		ToLua.Push(L, UIEventType.LinkClick);
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	private static int get_PixelClick(IntPtr L)
	{
		ToLua.Push(L, UIEventType.PixelClick);
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	private static int get_PixelPress(IntPtr L)
	{
		ToLua.Push(L, UIEventType.PixelPress);
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	private static int get_SelectionChange(IntPtr L)
	{
		ToLua.Push(L, UIEventType.SelectionChange);
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	private static int get_LongPress(IntPtr L)
	{
		ToLua.Push(L, UIEventType.LongPress);
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	private static int get_DragUpdate(IntPtr L)
	{
		ToLua.Push(L, UIEventType.DragUpdate);
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	private static int IntToEnum(IntPtr L)
	{
		// Reads argument 1 as a Lua number and truncates it toward zero, so 3.7 becomes 3; a C#
		// enum cast accepts any integer, so a value that names no member yields an unnamed
		// UIEventType rather than an error.
		object obj2 = (UIEventType)(int)LuaDLL.lua_tonumber(L, 1);
		// Cast to Enum to select the Push overload that takes an Enum.
		ToLua.Push(L, (Enum)obj2);
		return 1;
	}
}

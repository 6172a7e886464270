/*
 * Exposes QKDragDropItem to Lua through ToLua, registered as a subclass of UIDragDropItem. The Lua
 * side gets StartDragging, AddTags, equality, string conversion, four read-write fields and a
 * read-only hoveredObject. Every callback reads its arguments from the Lua stack, calls the C#
 * member and returns how many values it pushed. Any exception is turned into a Lua error by
 * toluaL_exception.
 */
using System;
using LuaInterface;


public class QKDragDropItemWrap
{
	/// <summary>
	/// Must run between BeginClass and EndClass on the given state. hoveredObject is registered
	/// with a null setter, so Lua can only read it.
	/// </summary>
	public static void Register(LuaState L)
	{
		L.BeginClass(typeof(QKDragDropItem), typeof(UIDragDropItem));
		L.RegFunction("StartDragging", new LuaCSFunction(StartDragging));
		L.RegFunction("AddTags", new LuaCSFunction(AddTags));
		L.RegFunction("__eq", new LuaCSFunction(op_Equality));
		L.RegFunction("__tostring", new LuaCSFunction(ToLua.op_ToString));
		L.RegVar("tags", new LuaCSFunction(get_tags), new LuaCSFunction(set_tags));
		L.RegVar("OwnerSurface", new LuaCSFunction(get_OwnerSurface), new LuaCSFunction(set_OwnerSurface));
		L.RegVar("EnableDragDropOffset", new LuaCSFunction(get_EnableDragDropOffset), new LuaCSFunction(set_EnableDragDropOffset));
		L.RegVar("UserData", new LuaCSFunction(get_UserData), new LuaCSFunction(set_UserData));
		L.RegVar("hoveredObject", new LuaCSFunction(get_hoveredObject), null);
		L.EndClass();
	}
	
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int StartDragging(IntPtr L)
	{
		try
		{
			// Expects exactly the item itself; the drag only begins if StartDragging's own checks
			// pass.
			ToLua.CheckArgsCount(L, 1);
			QKDragDropItem obj = (QKDragDropItem)ToLua.CheckObject<QKDragDropItem>(L, 1);
			obj.StartDragging();
			return 0;
		}
		catch(Exception e)
		{
			return LuaDLL.toluaL_exception(L, e);
		}
	}
	
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int AddTags(IntPtr L)
	{
		try
		{
			// Expects the item and one string; the string replaces all existing tags.
			ToLua.CheckArgsCount(L, 2);
			QKDragDropItem obj = (QKDragDropItem)ToLua.CheckObject<QKDragDropItem>(L, 1);
			string arg0 = ToLua.CheckString(L, 2);
			obj.AddTags(arg0);
			return 0;
		}
		catch(Exception e)
		{
			return LuaDLL.toluaL_exception(L, e);
		}
	}
	
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int op_Equality(IntPtr L)
	{
		try
		{
			ToLua.CheckArgsCount(L, 2);
			// The arguments are cast to UnityEngine.Object, so Unity's overloaded == decides the
			// result, and a destroyed object compares equal to nil.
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
	
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int get_tags(IntPtr L)
	{
		object o = null;
		
		try
		{
			// Getters use ToObject with no type check; if the value is nil, the message given to
			// toluaL_exception reports indexing a nil value.
			o = ToLua.ToObject(L, 1);
			QKDragDropItem obj = (QKDragDropItem)o;
			string[] ret = obj.tags;
			ToLua.Push(L, ret);
			return 1;
		}
		catch(Exception e)
		{
			return LuaDLL.toluaL_exception(L, e, o, "attempt to index tags on a nil value");
		}
	}
	
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int get_OwnerSurface(IntPtr L)
	{
		object o = null;
		
		try
		{
			o = ToLua.ToObject(L, 1);
			QKDragDropItem obj = (QKDragDropItem)o;
			UnityEngine.GameObject ret = obj.OwnerSurface;
			// PushSealed is used for the GameObject result; it returns one value to Lua.
			ToLua.PushSealed(L, ret);
			return 1;
		}
		catch(Exception e)
		{
			return LuaDLL.toluaL_exception(L, e, o, "attempt to index OwnerSurface on a nil value");
		}
	}
	
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int get_EnableDragDropOffset(IntPtr L)
	{
		object o = null;
		
		try
		{
			o = ToLua.ToObject(L, 1);
			QKDragDropItem obj = (QKDragDropItem)o;
			bool ret = obj.EnableDragDropOffset;
			LuaDLL.lua_pushboolean(L, ret);
			return 1;
		}
		catch(Exception e)
		{
			return LuaDLL.toluaL_exception(L, e, o, "attempt to index EnableDragDropOffset on a nil value");
		}
	}
	
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int get_UserData(IntPtr L)
	{
		object o = null;
		
		try
		{
			o = ToLua.ToObject(L, 1);
			QKDragDropItem obj = (QKDragDropItem)o;
			string ret = obj.UserData;
			// Pushes the string as a Lua string and returns one value.
			LuaDLL.lua_pushstring(L, ret);
			return 1;
		}
		catch(Exception e)
		{
			return LuaDLL.toluaL_exception(L, e, o, "attempt to index UserData on a nil value");
		}
	}

    [MonoPInvokeCallback(typeof(LuaCSFunction))]
    static int get_hoveredObject(IntPtr L)
    {
        try
        {
            // Reads a static property and ignores any arguments on the stack, so Lua can call it
            // without an instance.
            UnityEngine.GameObject ret = QKDragDropItem.hoveredObject;
            ToLua.PushSealed(L, ret);
            return 1;
        }
        catch (Exception e)
        {
            return LuaDLL.toluaL_exception(L, e);
        }
    }

    [MonoPInvokeCallback(typeof(LuaCSFunction))]
    static int set_tags(IntPtr L)
    {
        object o = null;

        try
        {
            o = ToLua.ToObject(L, 1);
            QKDragDropItem obj = (QKDragDropItem)o;
            // CheckStringArray raises a Lua error if the second argument is not a string array.
            string[] arg0 = ToLua.CheckStringArray(L, 2);
            obj.tags = arg0;
            return 0;
        }
        catch (Exception e)
        {
            return LuaDLL.toluaL_exception(L, e, o, "attempt to index tags on a nil value");
        }
    }

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int set_OwnerSurface(IntPtr L)
	{
		object o = null;
		
		try
		{
			o = ToLua.ToObject(L, 1);
			QKDragDropItem obj = (QKDragDropItem)o;
			// CheckObject requires a GameObject as the second argument before it is assigned as
			// the owner surface.
			UnityEngine.GameObject arg0 = (UnityEngine.GameObject)ToLua.CheckObject(L, 2, typeof(UnityEngine.GameObject));
			obj.OwnerSurface = arg0;
			return 0;
		}
		catch(Exception e)
		{
			return LuaDLL.toluaL_exception(L, e, o, "attempt to index OwnerSurface on a nil value");
		}
	}
	
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int set_EnableDragDropOffset(IntPtr L)
	{
		object o = null;
		
		try
		{
			o = ToLua.ToObject(L, 1);
			QKDragDropItem obj = (QKDragDropItem)o;
			// luaL_checkboolean requires a boolean as the second argument.
			bool arg0 = LuaDLL.luaL_checkboolean(L, 2);
			obj.EnableDragDropOffset = arg0;
			return 0;
		}
		catch(Exception e)
		{
			return LuaDLL.toluaL_exception(L, e, o, "attempt to index EnableDragDropOffset on a nil value");
		}
	}
	
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int set_UserData(IntPtr L)
	{
		object o = null;
		
		try
		{
			o = ToLua.ToObject(L, 1);
			QKDragDropItem obj = (QKDragDropItem)o;
			// CheckString requires a string as the second argument.
			string arg0 = ToLua.CheckString(L, 2);
			obj.UserData = arg0;
			return 0;
		}
		catch(Exception e)
		{
			return LuaDLL.toluaL_exception(L, e, o, "attempt to index UserData on a nil value");
		}
	}
}

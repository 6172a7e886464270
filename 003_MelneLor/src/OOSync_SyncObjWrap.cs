/// <summary>
/// Exposes OOSync.SyncObj to Lua through the ToLua binding layer. Register maps each Lua-visible
/// name to a static callback; Lua then calls those callbacks with arguments on its stack. Each
/// callback reads the receiver from stack slot 1 and any arguments from the slots after it, calls
/// the matching SyncObj member, pushes any result, and returns how many values it pushed. Every
/// callback catches exceptions and turns them into Lua errors through toluaL_exception. sid, Name,
/// ChildCount, Path and Parent are read-only from Lua, while key_values can be read and assigned.
/// </summary>
public class OOSync_SyncObjWrap
{
	public static void Register(LuaInterface.LuaState L)
	{
		// SyncObj is registered with System.Object as its base, and every RegFunction and RegVar
		// call must come between BeginClass and EndClass so it lands in this class table.
		L.BeginClass(typeof(OOSync.SyncObj), typeof(System.Object));
		L.RegFunction("GetValue", GetValue);
		L.RegFunction("GetRemainingTime", GetRemainingTime);
		L.RegFunction("SetValue", SetValue);
		L.RegFunction("GetChild", GetChild);
		L.RegFunction("Delete", Delete);
		L.RegFunction("RemoveChild", RemoveChild);
		L.RegFunction("HasChild", HasChild);
		L.RegFunction("Foreach", Foreach);
		L.RegFunction("ForeachSynObj", ForeachSynObj);
		// Lua creates instances with SyncObj.New(...), which runs _CreateOOSync_SyncObj.
		L.RegFunction("New", _CreateOOSync_SyncObj);
		// Mapping __tostring lets Lua's tostring() print a wrapped SyncObj.
		L.RegFunction("__tostring", LuaInterface.ToLua.op_ToString);
		// Passing null as the setter leaves no write path from Lua, so sid and the other
		// properties registered this way are read-only.
		L.RegVar("sid", get_sid, null);
		L.RegVar("Name", get_Name, null);
		L.RegVar("key_values", get_key_values, set_key_values);
		L.RegVar("ChildCount", get_ChildCount, null);
		L.RegVar("Path", get_Path, null);
		L.RegVar("Parent", get_Parent, null);
		L.EndClass();
	}

	/// <summary>
	/// The attribute marks the method as a LuaCSFunction callback called from native code, which
	/// ahead-of-time compiled Mono targets need.
	/// </summary>
	[LuaInterface.MonoPInvokeCallbackAttribute(typeof(LuaInterface.LuaCSFunction))]
	static int _CreateOOSync_SyncObj(System.IntPtr L)
	{
		try
		{
			// The constructor has a single overload, so exactly three stack values are required,
			// and any other count, including zero, falls into the error branch.
			int count = LuaInterface.LuaDLL.lua_gettop(L);

			if (count == 3)
			{
				// luaL_checknumber yields a double, and the cast to uint drops the fraction, so
				// 3.9 becomes 3.
				uint arg0 = (uint)LuaInterface.LuaDLL.luaL_checknumber(L, 1);
				OOSync.SyncObj arg1 = (OOSync.SyncObj)LuaInterface.ToLua.CheckObject<OOSync.SyncObj>(L, 2);
				System.String arg2 = LuaInterface.ToLua.CheckString(L, 3);
				OOSync.SyncObj obj = new OOSync.SyncObj(arg0, arg1, arg2);
				LuaInterface.ToLua.PushObject(L, obj);
				// Returning 1 tells Lua that one value, the new object, was pushed.
				return 1;
			}
			else
			{
				return LuaInterface.LuaDLL.luaL_throw(L, "invalid arguments to ctor method: OOSync.SyncObj.New");
			}
		}
		catch (System.Exception e)
		{
			// Failures from the argument checks or the constructor are converted here into a Lua
			// error.
			return LuaInterface.LuaDLL.toluaL_exception(L, e);
		}
	}

	[LuaInterface.MonoPInvokeCallbackAttribute(typeof(LuaInterface.LuaCSFunction))]
	static int GetValue(System.IntPtr L)
	{
		try
		{
			// Method-call syntax obj:GetValue("k") supplies both required values: the receiver and
			// the key string.
			LuaInterface.ToLua.CheckArgsCount(L, 2);
			OOSync.SyncObj obj = (OOSync.SyncObj)LuaInterface.ToLua.CheckObject<OOSync.SyncObj>(L, 1);
			System.String arg0 = LuaInterface.ToLua.CheckString(L, 2);
			System.String o = obj.GetValue(arg0);
			LuaInterface.LuaDLL.lua_pushstring(L, o);
			return 1;
		}
		catch (System.Exception e)
		{
			return LuaInterface.LuaDLL.toluaL_exception(L, e);
		}
	}

	[LuaInterface.MonoPInvokeCallbackAttribute(typeof(LuaInterface.LuaCSFunction))]
	static int GetRemainingTime(System.IntPtr L)
	{
		try
		{
			LuaInterface.ToLua.CheckArgsCount(L, 2);
			OOSync.SyncObj obj = (OOSync.SyncObj)LuaInterface.ToLua.CheckObject<OOSync.SyncObj>(L, 1);
			System.String arg0 = LuaInterface.ToLua.CheckString(L, 2);
			System.Int64 o = obj.GetRemainingTime(arg0);
			// The Int64 goes through ToLua's int64 push rather than lua_pushnumber, which would
			// convert it to a double.
			LuaInterface.LuaDLL.tolua_pushint64(L, o);
			return 1;
		}
		catch (System.Exception e)
		{
			return LuaInterface.LuaDLL.toluaL_exception(L, e);
		}
	}

	[LuaInterface.MonoPInvokeCallbackAttribute(typeof(LuaInterface.LuaCSFunction))]
	static int SetValue(System.IntPtr L)
	{
		try
		{
			// Three values are required: the receiver, the key and the value, and the last two are
			// checked as strings.
			LuaInterface.ToLua.CheckArgsCount(L, 3);
			OOSync.SyncObj obj = (OOSync.SyncObj)LuaInterface.ToLua.CheckObject<OOSync.SyncObj>(L, 1);
			System.String arg0 = LuaInterface.ToLua.CheckString(L, 2);
			System.String arg1 = LuaInterface.ToLua.CheckString(L, 3);
			obj.SetValue(arg0, arg1);
			// Returning 0 means nothing is left on the stack for the Lua caller.
			return 0;
		}
		catch (System.Exception e)
		{
			return LuaInterface.LuaDLL.toluaL_exception(L, e);
		}
	}

	[LuaInterface.MonoPInvokeCallbackAttribute(typeof(LuaInterface.LuaCSFunction))]
	static int GetChild(System.IntPtr L)
	{
		try
		{
			// The overload is picked by argument count: obj:GetChild("a") has 2 values and calls
			// GetChild(name), while obj:GetChild("a", true) has 3 and also passes the flag.
			int count = LuaInterface.LuaDLL.lua_gettop(L);

			if (count == 2)
			{
				OOSync.SyncObj obj = (OOSync.SyncObj)LuaInterface.ToLua.CheckObject<OOSync.SyncObj>(L, 1);
				System.String arg0 = LuaInterface.ToLua.CheckString(L, 2);
				OOSync.SyncObj o = obj.GetChild(arg0);
				LuaInterface.ToLua.PushObject(L, o);
				return 1;
			}
			else if (count == 3)
			{
				OOSync.SyncObj obj = (OOSync.SyncObj)LuaInterface.ToLua.CheckObject<OOSync.SyncObj>(L, 1);
				System.String arg0 = LuaInterface.ToLua.CheckString(L, 2);
				// Slot 3 must be a Lua boolean for the two-argument GetChild overload.
				bool arg1 = LuaInterface.LuaDLL.luaL_checkboolean(L, 3);
				OOSync.SyncObj o = obj.GetChild(arg0, arg1);
				LuaInterface.ToLua.PushObject(L, o);
				return 1;
			}
			else
			{
				return LuaInterface.LuaDLL.luaL_throw(L, "invalid arguments to method: OOSync.SyncObj.GetChild");
			}
		}
		catch (System.Exception e)
		{
			return LuaInterface.LuaDLL.toluaL_exception(L, e);
		}
	}

	[LuaInterface.MonoPInvokeCallbackAttribute(typeof(LuaInterface.LuaCSFunction))]
	static int Delete(System.IntPtr L)
	{
		try
		{
			LuaInterface.ToLua.CheckArgsCount(L, 1);
			OOSync.SyncObj obj = (OOSync.SyncObj)LuaInterface.ToLua.CheckObject<OOSync.SyncObj>(L, 1);
			obj.Delete();
			return 0;
		}
		catch (System.Exception e)
		{
			return LuaInterface.LuaDLL.toluaL_exception(L, e);
		}
	}

	[LuaInterface.MonoPInvokeCallbackAttribute(typeof(LuaInterface.LuaCSFunction))]
	static int RemoveChild(System.IntPtr L)
	{
		try
		{
			int count = LuaInterface.LuaDLL.lua_gettop(L);

			// Both RemoveChild overloads take 2 values, so the type in slot 2 chooses: a string
			// removes by name, a SyncObj removes that object, and anything else raises the error
			// below.
			if (count == 2 && LuaInterface.TypeChecker.CheckTypes<System.String>(L, 2))
			{
				OOSync.SyncObj obj = (OOSync.SyncObj)LuaInterface.ToLua.CheckObject<OOSync.SyncObj>(L, 1);
				// ToString is enough here because CheckTypes has already confirmed slot 2 is a
				// string.
				System.String arg0 = LuaInterface.ToLua.ToString(L, 2);
				obj.RemoveChild(arg0);
				return 0;
			}
			else if (count == 2 && LuaInterface.TypeChecker.CheckTypes<OOSync.SyncObj>(L, 2))
			{
				OOSync.SyncObj obj = (OOSync.SyncObj)LuaInterface.ToLua.CheckObject<OOSync.SyncObj>(L, 1);
				// ToObject skips a second check because CheckTypes already matched SyncObj.
				OOSync.SyncObj arg0 = (OOSync.SyncObj)LuaInterface.ToLua.ToObject(L, 2);
				obj.RemoveChild(arg0);
				return 0;
			}
			else
			{
				return LuaInterface.LuaDLL.luaL_throw(L, "invalid arguments to method: OOSync.SyncObj.RemoveChild");
			}
		}
		catch (System.Exception e)
		{
			return LuaInterface.LuaDLL.toluaL_exception(L, e);
		}
	}

	[LuaInterface.MonoPInvokeCallbackAttribute(typeof(LuaInterface.LuaCSFunction))]
	static int HasChild(System.IntPtr L)
	{
		try
		{
			LuaInterface.ToLua.CheckArgsCount(L, 2);
			OOSync.SyncObj obj = (OOSync.SyncObj)LuaInterface.ToLua.CheckObject<OOSync.SyncObj>(L, 1);
			System.String arg0 = LuaInterface.ToLua.CheckString(L, 2);
			bool o = obj.HasChild(arg0);
			LuaInterface.LuaDLL.lua_pushboolean(L, o);
			return 1;
		}
		catch (System.Exception e)
		{
			return LuaInterface.LuaDLL.toluaL_exception(L, e);
		}
	}

	[LuaInterface.MonoPInvokeCallbackAttribute(typeof(LuaInterface.LuaCSFunction))]
	static int Foreach(System.IntPtr L)
	{
		try
		{
			LuaInterface.ToLua.CheckArgsCount(L, 2);
			OOSync.SyncObj obj = (OOSync.SyncObj)LuaInterface.ToLua.CheckObject<OOSync.SyncObj>(L, 1);
			// Slot 2 must be a Lua function, which is handed to SyncObj.Foreach as a LuaFunction.
			LuaInterface.LuaFunction arg0 = LuaInterface.ToLua.CheckLuaFunction(L, 2);
			obj.Foreach(arg0);
			return 0;
		}
		catch (System.Exception e)
		{
			return LuaInterface.LuaDLL.toluaL_exception(L, e);
		}
	}

	[LuaInterface.MonoPInvokeCallbackAttribute(typeof(LuaInterface.LuaCSFunction))]
	static int ForeachSynObj(System.IntPtr L)
	{
		try
		{
			LuaInterface.ToLua.CheckArgsCount(L, 1);
			OOSync.SyncObj obj = (OOSync.SyncObj)LuaInterface.ToLua.CheckObject<OOSync.SyncObj>(L, 1);
			// ForeachSynObj is static, so the receiver from slot 1 is passed as an argument
			// instead of being the instance.
			OOSync.SyncObj.ForeachSynObj(obj);
			return 0;
		}
		catch (System.Exception e)
		{
			return LuaInterface.LuaDLL.toluaL_exception(L, e);
		}
	}

	[LuaInterface.MonoPInvokeCallbackAttribute(typeof(LuaInterface.LuaCSFunction))]
	static int get_sid(System.IntPtr L)
	{
		// o is declared outside the try so the catch can hand it to toluaL_exception, which then
		// has the receiver, null when slot 1 held nothing, along with the "nil value" message.
		object o = null;

		try
		{
			o = LuaInterface.ToLua.ToObject(L, 1);
			// If slot 1 holds some other type the cast throws, and the catch reports it as a Lua
			// error.
			OOSync.SyncObj obj = (OOSync.SyncObj)o;
			System.UInt32 ret = obj.sid;
			// A uint fits exactly in a Lua number, so every sid value comes through unchanged.
			LuaInterface.LuaDLL.lua_pushnumber(L, ret);
			return 1;
		}
		catch (System.Exception e)
		{
			return LuaInterface.LuaDLL.toluaL_exception(L, e, o, "attempt to index sid on a nil value");
		}
	}

	[LuaInterface.MonoPInvokeCallbackAttribute(typeof(LuaInterface.LuaCSFunction))]
	static int get_Name(System.IntPtr L)
	{
		object o = null;

		try
		{
			o = LuaInterface.ToLua.ToObject(L, 1);
			OOSync.SyncObj obj = (OOSync.SyncObj)o;
			System.String ret = obj.Name;
			LuaInterface.LuaDLL.lua_pushstring(L, ret);
			return 1;
		}
		catch (System.Exception e)
		{
			return LuaInterface.LuaDLL.toluaL_exception(L, e, o, "attempt to index Name on a nil value");
		}
	}

	[LuaInterface.MonoPInvokeCallbackAttribute(typeof(LuaInterface.LuaCSFunction))]
	static int get_key_values(System.IntPtr L)
	{
		object o = null;

		try
		{
			o = LuaInterface.ToLua.ToObject(L, 1);
			OOSync.SyncObj obj = (OOSync.SyncObj)o;
			System.Collections.Generic.Dictionary<System.String, System.String> ret = obj.key_values;
			// The Dictionary is pushed with PushSealed, which ToLua provides for sealed types.
			LuaInterface.ToLua.PushSealed(L, ret);
			return 1;
		}
		catch (System.Exception e)
		{
			return LuaInterface.LuaDLL.toluaL_exception(L, e, o, "attempt to index key_values on a nil value");
		}
	}

	[LuaInterface.MonoPInvokeCallbackAttribute(typeof(LuaInterface.LuaCSFunction))]
	static int get_ChildCount(System.IntPtr L)
	{
		object o = null;

		try
		{
			o = LuaInterface.ToLua.ToObject(L, 1);
			OOSync.SyncObj obj = (OOSync.SyncObj)o;
			System.Int32 ret = obj.ChildCount;
			// ChildCount is an Int32 and goes out as a Lua integer.
			LuaInterface.LuaDLL.lua_pushinteger(L, ret);
			return 1;
		}
		catch (System.Exception e)
		{
			return LuaInterface.LuaDLL.toluaL_exception(L, e, o, "attempt to index ChildCount on a nil value");
		}
	}

	[LuaInterface.MonoPInvokeCallbackAttribute(typeof(LuaInterface.LuaCSFunction))]
	static int get_Path(System.IntPtr L)
	{
		object o = null;

		try
		{
			o = LuaInterface.ToLua.ToObject(L, 1);
			OOSync.SyncObj obj = (OOSync.SyncObj)o;
			System.String ret = obj.Path;
			LuaInterface.LuaDLL.lua_pushstring(L, ret);
			return 1;
		}
		catch (System.Exception e)
		{
			return LuaInterface.LuaDLL.toluaL_exception(L, e, o, "attempt to index Path on a nil value");
		}
	}

	[LuaInterface.MonoPInvokeCallbackAttribute(typeof(LuaInterface.LuaCSFunction))]
	static int get_Parent(System.IntPtr L)
	{
		object o = null;

		try
		{
			o = LuaInterface.ToLua.ToObject(L, 1);
			OOSync.SyncObj obj = (OOSync.SyncObj)o;
			OOSync.SyncObj ret = obj.Parent;
			// Parent goes through PushObject like any other SyncObj.
			LuaInterface.ToLua.PushObject(L, ret);
			return 1;
		}
		catch (System.Exception e)
		{
			return LuaInterface.LuaDLL.toluaL_exception(L, e, o, "attempt to index Parent on a nil value");
		}
	}

	[LuaInterface.MonoPInvokeCallbackAttribute(typeof(LuaInterface.LuaCSFunction))]
	static int set_key_values(System.IntPtr L)
	{
		object o = null;

		try
		{
			o = LuaInterface.ToLua.ToObject(L, 1);
			OOSync.SyncObj obj = (OOSync.SyncObj)o;
			// The new value in slot 2 is checked against Dictionary<string,string> before it is
			// assigned.
			System.Collections.Generic.Dictionary<System.String, System.String> arg0 = (System.Collections.Generic.Dictionary<System.String, System.String>)LuaInterface.ToLua.CheckObject(L, 2, typeof(System.Collections.Generic.Dictionary<System.String, System.String>));
			// The assignment replaces the whole key_values dictionary on the object.
			obj.key_values = arg0;
			return 0;
		}
		catch (System.Exception e)
		{
			return LuaInterface.LuaDLL.toluaL_exception(L, e, o, "attempt to index key_values on a nil value");
		}
	}
}

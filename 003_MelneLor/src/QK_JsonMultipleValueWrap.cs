/*
 * Exposes QK_JsonMultipleValue to Lua through ToLua: Register adds each callback to the class
 * table, and each callback reads its arguments from the Lua stack (index 1 is the object), calls
 * the matching C# member, pushes the results and returns how many it pushed. Exceptions are caught
 * and handed to toluaL_exception so they surface as Lua errors.
 */
using System;
using System.Collections.Generic;
using System.Collections;
using LuaInterface;

public class QK_JsonMultipleValueWrap
{
    public static void Register(LuaState L)
	{
		// Declared as a subclass of QK_JsonValue; the registrations up to EndClass all belong to
		// this class.
		L.BeginClass(typeof(QK_JsonMultipleValue),typeof(QK_JsonValue), null);
		L.RegFunction("Parse", Parse);
		L.RegFunction("addValue", addValue);
		L.RegFunction("addStrValue", addStrValue);
		L.RegFunction("Clear", Clear);
		L.RegFunction("GetEnumerator", GetEnumerator);
		L.RegFunction("__tostring", ToLua.op_ToString);
		// Count gets a getter only; the null setter makes it read-only from Lua.
		L.RegVar("Count", get_Count, null);
		L.EndClass();
	}

	[MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
	static int Parse(IntPtr L)
	{
		try
		{
		    // The overload is picked by argument count, self included, so obj:Parse(text) arrives
		    // as 2.
		    int count = LuaDLL.lua_gettop(L);
		
			if (count == 2 && TypeChecker.CheckTypes<string>(L, 2))
			{
				QK_JsonMultipleValue obj = (QK_JsonMultipleValue)ToLua.CheckObject<QK_JsonMultipleValue>(L, 1);
				string code = ToLua.ToString(L, 2);
				bool o = obj.Parse(code);
				LuaDLL.lua_pushboolean(L, o);
				return 1;
			}
			else if (count == 2 && TypeChecker.CheckTypes<char[]>(L, 2)) 
			{
				// Reached only when argument 2 is not a string, so a Lua string always takes the
				// string overload above.
				QK_JsonMultipleValue obj = (QK_JsonMultipleValue)ToLua.CheckObject<QK_JsonMultipleValue>(L, 1);
				char[] codeBuf = ToLua.CheckCharBuffer(L, 2);
				bool o = obj.Parse(codeBuf);
				LuaDLL.lua_pushboolean(L, o);
				return 1;
			}
			else if (count == 4)
			{
				// Buffer, start and length; the numbers are cast to int, which drops any fraction,
				// so 3.7 becomes 3.
				QK_JsonMultipleValue obj = (QK_JsonMultipleValue)ToLua.CheckObject<QK_JsonMultipleValue>(L, 1);
				char[] codeBuf = ToLua.CheckCharBuffer(L, 2);
                int startIndex = (int)LuaDLL.luaL_checknumber(L, 3);
				int BufLen = (int)LuaDLL.luaL_checknumber(L, 4);
				bool o = obj.Parse(codeBuf, startIndex, BufLen);
				LuaDLL.lua_pushboolean(L, o);
				return 1;
			}
			else if (count == 5)
			{
				// Only arguments 1 to 3 are read, so whatever sits at positions 4 and 5 is
				// ignored; the two out values come back as extra results, for example true, -1, -1
				// on success.
				QK_JsonMultipleValue obj = (QK_JsonMultipleValue)ToLua.CheckObject<QK_JsonMultipleValue>(L, 1);
				string code = ToLua.CheckString(L, 2);
				bool is_addmode = LuaDLL.luaL_checkboolean(L, 3);
				int out_errline;
				int out_errcolumn;
				bool o = obj.Parse(code, is_addmode,out out_errline,out out_errcolumn);
				LuaDLL.lua_pushboolean(L, o);
				LuaDLL.lua_pushinteger(L, out_errline);
				LuaDLL.lua_pushinteger(L, out_errcolumn);
				return 3;
			}
			else if (count == 7) 
			{
				// As above, positions 6 and 7 are not read, and three results are returned.
				QK_JsonMultipleValue obj = (QK_JsonMultipleValue)ToLua.CheckObject<QK_JsonMultipleValue>(L, 1);
				char[] codeBuf = ToLua.CheckCharBuffer(L, 2);
				int startIndex = (int)LuaDLL.luaL_checknumber(L, 3);
				int BufLen = (int)LuaDLL.luaL_checknumber(L, 4);
				bool is_addmode = LuaDLL.luaL_checkboolean(L, 5);
				int out_errline;
				int out_errcolumn;
                bool o = obj.Parse(codeBuf, startIndex, BufLen, is_addmode, out out_errline, out out_errcolumn);
				LuaDLL.lua_pushboolean(L, o);
				LuaDLL.lua_pushinteger(L, out_errline);
				LuaDLL.lua_pushinteger(L, out_errcolumn);
				return 3;
			}
			// No branch matched, for example 3 arguments, or 2 whose second is neither a string
			// nor a char array.
			return LuaDLL.luaL_throw(L, "invalid arguments to method: QK_JsonMultipleValue.Parse");
		}
		catch(Exception e)
		{
			return LuaDLL.toluaL_exception(L, e);
		}
	}

	[MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
	static int addValue(IntPtr L)
	{
		try
		{
		    // Requires exactly three arguments: object, key and value.
		    ToLua.CheckArgsCount(L, 3);
			QK_JsonMultipleValue obj = (QK_JsonMultipleValue)ToLua.CheckObject<QK_JsonMultipleValue>(L, 1);
			string key = ToLua.CheckString(L, 2);
			// The value must already be a QK_JsonValue object; addStrValue is the variant that
			// takes a plain Lua string.
			QK_JsonValue v = (QK_JsonValue)ToLua.CheckObject<QK_JsonValue>(L, 3);
			obj.addValue(key, v);
			return 0;
		}
		catch(Exception e)
		{
			return LuaDLL.toluaL_exception(L, e);
		}
	}

	[MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
	static int addStrValue(IntPtr L)
	{
		try
		{
		    ToLua.CheckArgsCount(L, 3);
			QK_JsonMultipleValue obj = (QK_JsonMultipleValue)ToLua.CheckObject<QK_JsonMultipleValue>(L, 1);
			string key = ToLua.CheckString(L, 2);
			string v = ToLua.CheckString(L, 3);
			obj.addStrValue(key, v);
			return 0;
		}
		catch(Exception e)
		{
			return LuaDLL.toluaL_exception(L, e);
		}
	}

	[MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
	static int Clear(IntPtr L)
	{
		try
		{
		    ToLua.CheckArgsCount(L, 1);
			QK_JsonMultipleValue obj = (QK_JsonMultipleValue)ToLua.CheckObject<QK_JsonMultipleValue>(L, 1);
			obj.Clear();
			return 0;
		}
		catch(Exception e)
		{
			return LuaDLL.toluaL_exception(L, e);
		}
	}

	[MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
	static int GetEnumerator(IntPtr L)
	{
		try
		{
		    ToLua.CheckArgsCount(L, 1);
			QK_JsonMultipleValue obj = (QK_JsonMultipleValue)ToLua.CheckObject<QK_JsonMultipleValue>(L, 1);
			IEnumerator o = obj.GetEnumerator();
			// The C# enumerator is pushed as the single result.
			ToLua.Push(L, o);
			return 1;
		}
		catch(Exception e)
		{
			return LuaDLL.toluaL_exception(L, e);
		}
	}
	
	[MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
	static int get_Count(IntPtr L)
	{
		// Declared outside the try so the catch can pass whatever was read to toluaL_exception
		// along with the nil-index message.
		object o = null;
		
		try
		{
			// Read without a type check; a nil receiver yields null, so obj.Count throws and the
			// catch reports it.
			o = ToLua.ToObject(L, 1);
			QK_JsonMultipleValue obj = (QK_JsonMultipleValue)o;
			var ret = obj.Count;
			LuaDLL.lua_pushinteger(L, ret);
			return 1;
		}
		catch(Exception e)
		{
			return LuaDLL.toluaL_exception(L, e, o, "attempt to index Count on a nil value");
		}
	}
};

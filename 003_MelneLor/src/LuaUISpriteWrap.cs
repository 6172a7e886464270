/*
 * Binds LuaUISprite's static methods into a Lua state as functions of a LuaUISprite class.
 * Register must run against the LuaState to add them; after that each Lua call enters one of the
 * callbacks below. The callback reads arguments from the Lua stack by position, forwards them to
 * the matching LuaUISprite method and pushes any result back. It returns the count of values
 * pushed, 0 for setters and 1 for getters, and turns a C# exception into a Lua error through
 * toluaL_exception.
 */
using UnityEngine;
using System;
using LuaInterface;

public class LuaUISpriteWrap
{
	public static void Register(LuaState L)
	{
		// BeginClass opens the class table, and each RegFunction between it and EndClass attaches
		// a Lua name to a callback; SetShader is registered once and picks its overload at call
		// time. "New" maps to the zero-argument constructor and "__tostring" to ToLua's shared
		// formatter.
		L.BeginClass(typeof(LuaUISprite), typeof(System.Object));
		L.RegFunction("SetSpriteName", SetSpriteName);
		L.RegFunction("SetAtlas", SetAtlas);
		L.RegFunction("GetSpriteName", GetSpriteName);
		L.RegFunction("SetAlpha", SetAlpha);
		L.RegFunction("GetAlpha", GetAlpha);
		L.RegFunction("GetColor", GetColor);
		L.RegFunction("SetColor", SetColor);
		L.RegFunction("GetSize",GetSize);
		L.RegFunction("SetSize",SetSize);
		L.RegFunction("SetDepth",SetDepth);
		L.RegFunction("GetDepth",GetDepth);
		L.RegFunction("GetFlip",GetFlip);
		L.RegFunction("SetFlip",SetFlip);
		L.RegFunction("MakePixelPerfect",MakePixelPerfect);
		L.RegFunction("SetFillAmount",SetFillAmount);
		L.RegFunction("GetFillAmount",GetFillAmount);
		L.RegFunction("SetShader",SetShader);
		L.RegFunction("M_GetShader",M_GetShader);
		L.RegFunction("New", _CreateLuaUISprite);
		L.RegFunction("__tostring", ToLua.op_ToString);
		L.EndClass();
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int _CreateLuaUISprite(IntPtr L)
	{
		try
		{
			// lua_gettop gives the number of arguments, so New accepts exactly zero, and any
			// argument raises a Lua error.
			int count = LuaDLL.lua_gettop(L);

			if (count == 0)
			{
				LuaUISprite obj = new LuaUISprite();
				ToLua.PushObject(L, obj);
				return 1;
			}
			else
			{
				return LuaDLL.luaL_throw(L, "invalid arguments to ctor method: LuaUISprite.New");
			}
		}
		catch (Exception e)
		{
			// Any exception from argument checks or the forwarded call is converted here, so none
			// escapes from the callback into Lua.
			return LuaDLL.toluaL_exception(L, e);
		}
	}

	[MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
	static int SetSpriteName(IntPtr L)
	{
		try
		{
			// The sprite is argument 1 and the new value argument 2; CheckArgsCount rejects any
			// other count before either is read.
			ToLua.CheckArgsCount(L, 2);
			UISprite sprite = (UISprite)ToLua.CheckObject<UISprite>(L, 1);
			string spriteName = ToLua.CheckString(L, 2);
			LuaUISprite.SetSpriteName(sprite, spriteName);
			return 0;
		}
		catch(Exception e)
		{
			return LuaDLL.toluaL_exception(L, e);
		}
	}

	[MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
	static int SetAtlas(IntPtr L)
	{
		try
		{
			ToLua.CheckArgsCount(L, 3);
			UISprite sprite = (UISprite)ToLua.CheckObject<UISprite>(L, 1);
			string packName = ToLua.CheckString(L, 2);
			string atlasName = ToLua.CheckString(L, 3);
			// A missing packet or atlas is only logged inside LuaUISprite.SetAtlas, so the Lua
			// caller sees a normal return with no values.
			LuaUISprite.SetAtlas(sprite, packName,atlasName);
			return 0;
		}
		catch(Exception e)
		{
			return LuaDLL.toluaL_exception(L, e);
		}
	}

	[MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
	static int GetSpriteName(IntPtr L)
	{
		try
		{
			ToLua.CheckArgsCount(L, 1);
			UISprite sprite = (UISprite)ToLua.CheckObject<UISprite>(L, 1);
			string str = LuaUISprite.GetSpriteName(sprite);
			LuaDLL.lua_pushstring(L, str);
			return 1;
		}
		catch (Exception e)
		{
			return LuaDLL.toluaL_exception(L, e);
		}
	}  

	[MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
	static int SetAlpha(IntPtr L)
	{
		try
		{
			ToLua.CheckArgsCount(L, 2);
			UISprite sprite = (UISprite)ToLua.CheckObject<UISprite>(L, 1);
			// luaL_checknumber yields a double, which is narrowed to float here.
			float alpha = (float)LuaDLL.luaL_checknumber(L, 2);
			LuaUISprite.SetAlpha(sprite, alpha);
			return 0;
		}
		catch(Exception e)
		{
			return LuaDLL.toluaL_exception(L, e);
		}
	}
	[MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
	static int GetAlpha(IntPtr L)
	{
		try
		{
			ToLua.CheckArgsCount(L, 1);
			UISprite sprite = (UISprite)ToLua.CheckObject<UISprite>(L, 1);
			float alpha = LuaUISprite.GetAlpha(sprite);
			// The float alpha widens back to a Lua number.
			LuaDLL.lua_pushnumber(L, alpha);
			return 1;
		}
		catch(Exception e)
		{
			return LuaDLL.toluaL_exception(L, e);
		}
	}

	[MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
	static int GetColor(IntPtr L)
	{
		try
		{
			ToLua.CheckArgsCount(L, 1);
			UISprite sprite = (UISprite)ToLua.CheckObject<UISprite>(L, 1);
			// A null sprite yields white rather than an error.
			Color color = LuaUISprite.GetColor(sprite);
			ToLua.Push(L, color);
			return 1;
		}
		catch(Exception e)
		{
			return LuaDLL.toluaL_exception(L, e);
		}
	}

	[MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
	static int SetColor(IntPtr L)
	{
		try
		{
			ToLua.CheckArgsCount(L, 2);
			UISprite sprite = (UISprite)ToLua.CheckObject<UISprite>(L, 1);
			// ToColor reads the color value at index 2 into a UnityEngine.Color.
			Color color = ToLua.ToColor(L, 2);
			LuaUISprite.SetColor(sprite, color);
			return 0;
		}
		catch(Exception e)
		{
			return LuaDLL.toluaL_exception(L, e);
		}
	}

	[MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
	static int GetSize(IntPtr L)
	{
		try
		{
			ToLua.CheckArgsCount(L, 1);
			UISprite sprite = (UISprite)ToLua.CheckObject<UISprite>(L, 1);
			Vector2 size = LuaUISprite.GetSize(sprite);
			// The size comes from LuaUISprite.GetSize, which gives Vector2.zero when the sprite is
			// null.
			ToLua.Push(L, size);
			return 1;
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
			ToLua.CheckArgsCount(L, 2);
			UISprite sprite = (UISprite)ToLua.CheckObject<UISprite>(L, 1);
			// The components are truncated to ints inside LuaUISprite.SetSize, so fractional sizes
			// from Lua lose their fraction.
			Vector2 size = ToLua.ToVector2(L, 2);
			LuaUISprite.SetSize(sprite, size);
			return 0;
		}
		catch(Exception e)
		{
			return LuaDLL.toluaL_exception(L, e);
		}
	}

	[MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
	static int SetDepth(IntPtr L)
	{
		try
		{
			ToLua.CheckArgsCount(L, 2);
			UISprite sprite = (UISprite)ToLua.CheckObject<UISprite>(L, 1);
			// The (int) cast truncates toward zero, so a Lua depth of 2.9 becomes 2 and -1.5
			// becomes -1.
			int depth = (int)LuaDLL.luaL_checknumber(L, 2);
			LuaUISprite.SetDepth(sprite, depth);
			return 0;
		}
		catch(Exception e)
		{
			return LuaDLL.toluaL_exception(L, e);
		}
	}

	[MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
	static int GetDepth(IntPtr L)
	{
		try
		{
			ToLua.CheckArgsCount(L, 1);
			UISprite sprite = (UISprite)ToLua.CheckObject<UISprite>(L, 1);
			int depth = LuaUISprite.GetDepth(sprite);
			LuaDLL.lua_pushinteger(L,depth);
			return 1;
		}
		catch(Exception e)
		{
			return LuaDLL.toluaL_exception(L, e);
		}
	}

	[MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
	static int GetFlip(IntPtr L)
	{
		try
		{
			ToLua.CheckArgsCount(L, 1);
			UISprite sprite = (UISprite)ToLua.CheckObject<UISprite>(L, 1);
			int flip = LuaUISprite.GetFlip(sprite);
			// Flip is returned as its underlying integer, the same form SetFlip accepts.
			LuaDLL.lua_pushinteger(L,flip);
			return 1;
		}
		catch(Exception e)
		{
			return LuaDLL.toluaL_exception(L, e);
		}
	}

	[MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
	static int SetFlip(IntPtr L)
	{
		try
		{
			ToLua.CheckArgsCount(L, 2);
			UISprite sprite = (UISprite)ToLua.CheckObject<UISprite>(L, 1);
			int flip = (int)LuaDLL.luaL_checknumber(L, 2);
			LuaUISprite.SetFlip(sprite, flip);
			return 0;
		}
		catch(Exception e)
		{
			return LuaDLL.toluaL_exception(L, e);
		}
	}

	[MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
	static int MakePixelPerfect(IntPtr L)
	{
		try
		{
			ToLua.CheckArgsCount(L, 1);
			UISprite sprite = (UISprite)ToLua.CheckObject<UISprite>(L, 1);
			LuaUISprite.MakePixelPerfect(sprite);
			return 0;
		}
		catch(Exception e)
		{
			return LuaDLL.toluaL_exception(L, e);	
		}
	}
	[MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
	static int SetFillAmount(IntPtr L)
	{
		try
		{
			ToLua.CheckArgsCount(L, 2);
			UISprite sprite = (UISprite)ToLua.CheckObject<UISprite>(L, 1);
			// Narrowed from double to float before the fill amount is set.
			float fAmount = (float)LuaDLL.luaL_checknumber(L, 2);
			LuaUISprite.SetFillAmount(sprite, fAmount);
			return 0;
		}
		catch(Exception e)
		{
			return LuaDLL.toluaL_exception(L, e);
		}
	}

	[MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
	static int GetFillAmount(IntPtr L)
	{
		try
		{
			ToLua.CheckArgsCount(L, 1);
			UISprite sprite = (UISprite)ToLua.CheckObject<UISprite>(L, 1);
			float amount = LuaUISprite.GetFillAmount(sprite);
			LuaDLL.lua_pushnumber(L, amount);
			return 1;
		}
		catch(Exception e)
		{
			return LuaDLL.toluaL_exception(L, e);
		}
	}

	[MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
	static int SetShader(IntPtr L)
	{
		try
		{
			int count = LuaDLL.lua_gettop(L);
			// With exactly two arguments, the type of the second picks the overload: a Shader
			// object is tested first, then a string naming a shader. Any other count or type falls
			// through to the error branch.
			if (count == 2 && TypeChecker.CheckTypes<UnityEngine.Shader>(L, 2))
			{
				UISprite sprite = (UISprite)ToLua.CheckObject<UISprite>(L, 1);
				UnityEngine.Shader shader = (UnityEngine.Shader)ToLua.ToObject(L, 2);
				LuaUISprite.SetShader(sprite, shader);
				return 0;
			}
			else if (count == 2 && TypeChecker.CheckTypes<string>(L, 2))
			{
				UISprite sprite = (UISprite)ToLua.CheckObject<UISprite>(L, 1);
				string shaderStr = ToLua.ToString(L, 2);
				LuaUISprite.SetShader(sprite, shaderStr);
				return 0;
			}
			else
			{
				return LuaDLL.luaL_throw(L, "invalid arguments to method: LuaUISprite.SetShader");
			}
		}
		catch (Exception e)
		{
			return LuaDLL.toluaL_exception(L, e);
		}
	}

	[MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
	static int M_GetShader(IntPtr L)
	{
		try
		{
			ToLua.CheckArgsCount(L, 1);
			UISprite sprite = (UISprite)ToLua.CheckObject<UISprite>(L, 1);
			Shader shader = LuaUISprite.M_GetShader(sprite);
			// LuaUISprite.M_GetShader returns null when the sprite or its material is null, and
			// that null is pushed as it is.
			ToLua.PushSealed(L, shader);
			return 1;
		}
		catch(Exception e)
		{
			return LuaDLL.toluaL_exception(L, e);
		}
	}
}

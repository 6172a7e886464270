/*
 * Exposes UIZhenFaView to Lua through the ToLua binding library. Register builds a Lua class table
 * whose entries point at the static callbacks below, and Lua then calls those callbacks with a raw
 * state pointer. Each callback reads its arguments from the Lua stack, with the view itself as
 * argument 1, calls the matching C# member, pushes any result back, and returns how many values it
 * pushed. Any C# exception inside a callback is caught and handed to toluaL_exception, so it
 * surfaces as a Lua error. No state is kept here, and Register must run before any Lua script uses
 * the class.
 */
using System;
using LuaInterface;

public class UIZhenFaViewWrap
{
	/// <summary>
	/// Registers the class with MonoBehaviour as its base, so inherited members can resolve through
	/// the base class binding. The __eq and __tostring entries are Lua metamethods. Each RegVar
	/// pairs a getter with a setter, except ModifyZFTex, whose null setter makes it read-only from
	/// Lua.
	/// </summary>
	public static void Register(LuaState L)
	{
		L.BeginClass(typeof(UIZhenFaView), typeof(UnityEngine.MonoBehaviour));
		L.RegFunction("ResetZhenFa", new LuaCSFunction(ResetZhenFa));
		L.RegFunction("SetTemplate", new LuaCSFunction(SetTemplate));
		L.RegFunction("FormationHeroList", new LuaCSFunction(FormationHeroList));
		L.RegFunction("SetSize", new LuaCSFunction(SetSize));
		L.RegFunction("GetObj", new LuaCSFunction(GetObj));
		L.RegFunction("__eq", new LuaCSFunction(op_Equality));
		L.RegFunction("__tostring", new LuaCSFunction(ToLua.op_ToString));
		L.RegVar("HeroTemplate", new LuaCSFunction(get_HeroTemplate), new LuaCSFunction(set_HeroTemplate));
		L.RegVar("ArmyTemplate", new LuaCSFunction(get_ArmyTemplate), new LuaCSFunction(set_ArmyTemplate));
		L.RegVar("ArmyTemplateGray", new LuaCSFunction(get_ArmyTemplateGray), new LuaCSFunction(set_ArmyTemplateGray));
		L.RegVar("Constrict", new LuaCSFunction(get_Constrict), new LuaCSFunction(set_Constrict));
		L.RegVar("ZhenFaTex", new LuaCSFunction(get_ZhenFaTex), new LuaCSFunction(set_ZhenFaTex));
		L.RegVar("ZhenFaTexSolider", new LuaCSFunction(get_ZhenFaTexSolider), new LuaCSFunction(set_ZhenFaTexSolider));
		L.RegVar("xOffset", new LuaCSFunction(get_xOffset), new LuaCSFunction(set_xOffset));
		L.RegVar("yOffset", new LuaCSFunction(get_yOffset), new LuaCSFunction(set_yOffset));
		L.RegVar("xNewOffset", new LuaCSFunction(get_xNewOffset), new LuaCSFunction(set_xNewOffset));
		L.RegVar("yNewOffset", new LuaCSFunction(get_yNewOffset), new LuaCSFunction(set_yNewOffset));
		L.RegVar("isUpdate", new LuaCSFunction(get_isUpdate), new LuaCSFunction(set_isUpdate));
		L.RegVar("ModifyZFTex", new LuaCSFunction(get_ModifyZFTex), null);
		// EndClass closes the class table opened by BeginClass, so every RegFunction and RegVar
		// call has to sit between the two.
		L.EndClass();
	}

	/// <summary>
	/// The attribute lets ahead-of-time platforms such as IL2CPP expose this static method as a
	/// native callback; every callback in this class carries it.
	/// </summary>
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	private static int ResetZhenFa(IntPtr L)
	{
		int result;
		try
		{
			// The overload is chosen by stack size. One value (just the view) calls
			// ResetZhenFa(-1), two values pass the second as the quality, and any other count
			// raises a Lua error.
			int num = LuaDLL.lua_gettop(L);
			if (num == 1)
			{
				UIZhenFaView uIZhenFaView = (UIZhenFaView)ToLua.CheckObject<UIZhenFaView>(L, 1);
				uIZhenFaView.ResetZhenFa(-1);
				// Returning 0 tells Lua that the call pushed no result values.
				result = 0;
			}
			else if (num == 2)
			{
				UIZhenFaView uIZhenFaView2 = (UIZhenFaView)ToLua.CheckObject<UIZhenFaView>(L, 1);
				// The Lua number is truncated toward zero before narrowing to short, so 2.9
				// becomes quality 2.
				short quality = (short)LuaDLL.luaL_checknumber(L, 2);
				uIZhenFaView2.ResetZhenFa(quality);
				result = 0;
			}
			else
			{
				result = LuaDLL.luaL_throw(L, "invalid arguments to method: UIZhenFaView.ResetZhenFa");
			}
		}
		catch (Exception e)
		{
			// The C# exception is turned into a Lua error here instead of escaping the callback.
			result = LuaDLL.toluaL_exception(L, e);
		}
		return result;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	private static int SetTemplate(IntPtr L)
	{
		int result;
		try
		{
			// CheckArgsCount raises a Lua error unless exactly three values are on the stack: the
			// view, then the hero template, then the soldier template.
			ToLua.CheckArgsCount(L, 3);
			UIZhenFaView uIZhenFaView = (UIZhenFaView)ToLua.CheckObject<UIZhenFaView>(L, 1);
			// The non-generic CheckObject with an explicit type checks the value against
			// GameObject, so a value of another type fails before SetTemplate is reached.
			UnityEngine.GameObject heroTemp = (UnityEngine.GameObject)ToLua.CheckObject(L, 2, typeof(UnityEngine.GameObject));
			UnityEngine.GameObject soldierTemp = (UnityEngine.GameObject)ToLua.CheckObject(L, 3, typeof(UnityEngine.GameObject));
			uIZhenFaView.SetTemplate(heroTemp, soldierTemp);
			result = 0;
		}
		catch (Exception e)
		{
			result = LuaDLL.toluaL_exception(L, e);
		}
		return result;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	private static int FormationHeroList(IntPtr L)
	{
		int result;
		try
		{
			ToLua.CheckArgsCount(L, 2);
			UIZhenFaView uIZhenFaView = (UIZhenFaView)ToLua.CheckObject<UIZhenFaView>(L, 1);
			// CheckCharBuffer converts argument 2 into a char array, which is passed to the view
			// unchanged.
			char[] list = ToLua.CheckCharBuffer(L, 2);
			uIZhenFaView.FormationHeroList(list);
			result = 0;
		}
		catch (Exception e)
		{
			result = LuaDLL.toluaL_exception(L, e);
		}
		return result;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	private static int SetSize(IntPtr L)
	{
		int result;
		try
		{
			ToLua.CheckArgsCount(L, 4);
			UIZhenFaView uIZhenFaView = (UIZhenFaView)ToLua.CheckObject<UIZhenFaView>(L, 1);
			// All three sizes arrive as Lua numbers and are truncated to int, so 12.7 becomes 12.
			int bigX = (int)LuaDLL.luaL_checknumber(L, 2);
			int x = (int)LuaDLL.luaL_checknumber(L, 3);
			int y = (int)LuaDLL.luaL_checknumber(L, 4);
			uIZhenFaView.SetSize(bigX, x, y);
			result = 0;
		}
		catch (Exception e)
		{
			result = LuaDLL.toluaL_exception(L, e);
		}
		return result;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	private static int GetObj(IntPtr L)
	{
		int result;
		try
		{
			ToLua.CheckArgsCount(L, 2);
			UIZhenFaView uIZhenFaView = (UIZhenFaView)ToLua.CheckObject<UIZhenFaView>(L, 1);
			// The key must be a Lua string, and CheckString raises an error otherwise.
			string key = ToLua.CheckString(L, 2);
			UnityEngine.GameObject gameObject = uIZhenFaView.GetObj(key);
			// PushSealed suits GameObject because it is a sealed type, so no runtime type lookup
			// is needed. Returning 1 reports the one pushed value.
			ToLua.PushSealed<UnityEngine.GameObject>(L, gameObject);
			result = 1;
		}
		catch (Exception e)
		{
			result = LuaDLL.toluaL_exception(L, e);
		}
		return result;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	private static int op_Equality(IntPtr L)
	{
		int result;
		try
		{
			ToLua.CheckArgsCount(L, 2);
			// Both operands are read with the unchecked ToObject and compared with
			// UnityEngine.Object's == operator, which treats destroyed objects as null. Because
			// that comparison is symmetric, reading the left operand from slot 2 does not change
			// the result.
			UnityEngine.Object obj = (UnityEngine.Object)ToLua.ToObject(L, 1);
			UnityEngine.Object lhs = (UnityEngine.Object)ToLua.ToObject(L, 2);
			bool b = lhs == obj;
			// The comparison result goes back to Lua as a boolean, which is the single value that
			// __eq returns.
			LuaDLL.lua_pushboolean(L, b);
			result = 1;
		}
		catch (Exception e)
		{
			result = LuaDLL.toluaL_exception(L, e);
		}
		return result;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	private static int get_HeroTemplate(IntPtr L)
	{
		// obj is declared outside the try block so the catch block can pass it to
		// toluaL_exception, together with the nil-index message for the case where argument 1 did
		// not resolve to a view.
		object obj = null;
		int result;
		try
		{
			// ToObject does no type check. A value of the wrong type fails at the cast below, and
			// a null reference fails at the property read; both failures end in the catch block.
			obj = ToLua.ToObject(L, 1);
			UIZhenFaView uIZhenFaView = (UIZhenFaView)obj;
			UnityEngine.GameObject heroTemplate = uIZhenFaView.HeroTemplate;
			ToLua.PushSealed<UnityEngine.GameObject>(L, heroTemplate);
			result = 1;
		}
		catch (Exception e)
		{
			result = LuaDLL.toluaL_exception(L, e, obj, "attempt to index HeroTemplate on a nil value");
		}
		return result;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	private static int get_ArmyTemplate(IntPtr L)
	{
		object obj = null;
		int result;
		try
		{
			obj = ToLua.ToObject(L, 1);
			UIZhenFaView uIZhenFaView = (UIZhenFaView)obj;
			UnityEngine.GameObject armyTemplate = uIZhenFaView.ArmyTemplate;
			ToLua.PushSealed<UnityEngine.GameObject>(L, armyTemplate);
			result = 1;
		}
		catch (Exception e)
		{
			result = LuaDLL.toluaL_exception(L, e, obj, "attempt to index ArmyTemplate on a nil value");
		}
		return result;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	private static int get_ArmyTemplateGray(IntPtr L)
	{
		object obj = null;
		int result;
		try
		{
			obj = ToLua.ToObject(L, 1);
			UIZhenFaView uIZhenFaView = (UIZhenFaView)obj;
			UnityEngine.GameObject armyTemplateGray = uIZhenFaView.ArmyTemplateGray;
			ToLua.PushSealed<UnityEngine.GameObject>(L, armyTemplateGray);
			result = 1;
		}
		catch (Exception e)
		{
			result = LuaDLL.toluaL_exception(L, e, obj, "attempt to index ArmyTemplateGray on a nil value");
		}
		return result;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	private static int get_Constrict(IntPtr L)
	{
		object obj = null;
		int result;
		try
		{
			obj = ToLua.ToObject(L, 1);
			UIZhenFaView uIZhenFaView = (UIZhenFaView)obj;
			UnityEngine.GameObject constrict = uIZhenFaView.Constrict;
			ToLua.PushSealed<UnityEngine.GameObject>(L, constrict);
			result = 1;
		}
		catch (Exception e)
		{
			result = LuaDLL.toluaL_exception(L, e, obj, "attempt to index Constrict on a nil value");
		}
		return result;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	private static int get_ZhenFaTex(IntPtr L)
	{
		object obj = null;
		int result;
		try
		{
			obj = ToLua.ToObject(L, 1);
			UIZhenFaView uIZhenFaView = (UIZhenFaView)obj;
			UITexture zhenFaTex = uIZhenFaView.ZhenFaTex;
			// UITexture values go through the general Push overload, while the GameObject getters
			// use PushSealed.
			ToLua.Push(L, zhenFaTex);
			result = 1;
		}
		catch (Exception e)
		{
			result = LuaDLL.toluaL_exception(L, e, obj, "attempt to index ZhenFaTex on a nil value");
		}
		return result;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	private static int get_ZhenFaTexSolider(IntPtr L)
	{
		object obj = null;
		int result;
		try
		{
			obj = ToLua.ToObject(L, 1);
			UIZhenFaView uIZhenFaView = (UIZhenFaView)obj;
			UITexture zhenFaTexSolider = uIZhenFaView.ZhenFaTexSolider;
			ToLua.Push(L, zhenFaTexSolider);
			result = 1;
		}
		catch (Exception e)
		{
			result = LuaDLL.toluaL_exception(L, e, obj, "attempt to index ZhenFaTexSolider on a nil value");
		}
		return result;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	private static int get_xOffset(IntPtr L)
	{
		object obj = null;
		int result;
		try
		{
			obj = ToLua.ToObject(L, 1);
			UIZhenFaView uIZhenFaView = (UIZhenFaView)obj;
			int xOffset = uIZhenFaView.xOffset;
			// Integer fields are pushed with lua_pushinteger, so Lua receives a whole number.
			LuaDLL.lua_pushinteger(L, xOffset);
			result = 1;
		}
		catch (Exception e)
		{
			result = LuaDLL.toluaL_exception(L, e, obj, "attempt to index xOffset on a nil value");
		}
		return result;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	private static int get_yOffset(IntPtr L)
	{
		object obj = null;
		int result;
		try
		{
			obj = ToLua.ToObject(L, 1);
			UIZhenFaView uIZhenFaView = (UIZhenFaView)obj;
			int yOffset = uIZhenFaView.yOffset;
			LuaDLL.lua_pushinteger(L, yOffset);
			result = 1;
		}
		catch (Exception e)
		{
			result = LuaDLL.toluaL_exception(L, e, obj, "attempt to index yOffset on a nil value");
		}
		return result;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	private static int get_xNewOffset(IntPtr L)
	{
		object obj = null;
		int result;
		try
		{
			obj = ToLua.ToObject(L, 1);
			UIZhenFaView uIZhenFaView = (UIZhenFaView)obj;
			int xNewOffset = uIZhenFaView.xNewOffset;
			LuaDLL.lua_pushinteger(L, xNewOffset);
			result = 1;
		}
		catch (Exception e)
		{
			result = LuaDLL.toluaL_exception(L, e, obj, "attempt to index xNewOffset on a nil value");
		}
		return result;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	private static int get_yNewOffset(IntPtr L)
	{
		object obj = null;
		int result;
		try
		{
			obj = ToLua.ToObject(L, 1);
			UIZhenFaView uIZhenFaView = (UIZhenFaView)obj;
			int yNewOffset = uIZhenFaView.yNewOffset;
			LuaDLL.lua_pushinteger(L, yNewOffset);
			result = 1;
		}
		catch (Exception e)
		{
			result = LuaDLL.toluaL_exception(L, e, obj, "attempt to index yNewOffset on a nil value");
		}
		return result;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	private static int get_isUpdate(IntPtr L)
	{
		object obj = null;
		int result;
		try
		{
			obj = ToLua.ToObject(L, 1);
			UIZhenFaView uIZhenFaView = (UIZhenFaView)obj;
			bool isUpdate = uIZhenFaView.isUpdate;
			// The flag is pushed as a Lua boolean, not a number.
			LuaDLL.lua_pushboolean(L, isUpdate);
			result = 1;
		}
		catch (Exception e)
		{
			result = LuaDLL.toluaL_exception(L, e, obj, "attempt to index isUpdate on a nil value");
		}
		return result;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	private static int get_ModifyZFTex(IntPtr L)
	{
		object obj = null;
		int result;
		try
		{
			obj = ToLua.ToObject(L, 1);
			UIZhenFaView uIZhenFaView = (UIZhenFaView)obj;
			ModifyZhenFaTex modifyZFTex = uIZhenFaView.ModifyZFTex;
			// PushObject pushes the ModifyZhenFaTex value as a general object. This getter has no
			// setter counterpart because Register passed null for that slot.
			ToLua.PushObject(L, modifyZFTex);
			result = 1;
		}
		catch (Exception e)
		{
			result = LuaDLL.toluaL_exception(L, e, obj, "attempt to index ModifyZFTex on a nil value");
		}
		return result;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	private static int set_HeroTemplate(IntPtr L)
	{
		object obj = null;
		int result;
		try
		{
			obj = ToLua.ToObject(L, 1);
			UIZhenFaView uIZhenFaView = (UIZhenFaView)obj;
			// Unlike the receiver, the new value is type-checked with CheckObject, so a value that
			// is not a GameObject raises an error before the field is assigned.
			UnityEngine.GameObject heroTemplate = (UnityEngine.GameObject)ToLua.CheckObject(L, 2, typeof(UnityEngine.GameObject));
			uIZhenFaView.HeroTemplate = heroTemplate;
			result = 0;
		}
		catch (Exception e)
		{
			result = LuaDLL.toluaL_exception(L, e, obj, "attempt to index HeroTemplate on a nil value");
		}
		return result;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	private static int set_ArmyTemplate(IntPtr L)
	{
		object obj = null;
		int result;
		try
		{
			obj = ToLua.ToObject(L, 1);
			UIZhenFaView uIZhenFaView = (UIZhenFaView)obj;
			UnityEngine.GameObject armyTemplate = (UnityEngine.GameObject)ToLua.CheckObject(L, 2, typeof(UnityEngine.GameObject));
			uIZhenFaView.ArmyTemplate = armyTemplate;
			result = 0;
		}
		catch (Exception e)
		{
			result = LuaDLL.toluaL_exception(L, e, obj, "attempt to index ArmyTemplate on a nil value");
		}
		return result;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	private static int set_ArmyTemplateGray(IntPtr L)
	{
		object obj = null;
		int result;
		try
		{
			obj = ToLua.ToObject(L, 1);
			UIZhenFaView uIZhenFaView = (UIZhenFaView)obj;
			UnityEngine.GameObject armyTemplateGray = (UnityEngine.GameObject)ToLua.CheckObject(L, 2, typeof(UnityEngine.GameObject));
			uIZhenFaView.ArmyTemplateGray = armyTemplateGray;
			result = 0;
		}
		catch (Exception e)
		{
			result = LuaDLL.toluaL_exception(L, e, obj, "attempt to index ArmyTemplateGray on a nil value");
		}
		return result;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	private static int set_Constrict(IntPtr L)
	{
		object obj = null;
		int result;
		try
		{
			obj = ToLua.ToObject(L, 1);
			UIZhenFaView uIZhenFaView = (UIZhenFaView)obj;
			UnityEngine.GameObject constrict = (UnityEngine.GameObject)ToLua.CheckObject(L, 2, typeof(UnityEngine.GameObject));
			uIZhenFaView.Constrict = constrict;
			result = 0;
		}
		catch (Exception e)
		{
			result = LuaDLL.toluaL_exception(L, e, obj, "attempt to index Constrict on a nil value");
		}
		return result;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	private static int set_ZhenFaTex(IntPtr L)
	{
		object obj = null;
		int result;
		try
		{
			obj = ToLua.ToObject(L, 1);
			UIZhenFaView uIZhenFaView = (UIZhenFaView)obj;
			// Texture fields use the generic CheckObject<UITexture> form, and the assignment
			// happens only after that check passes.
			UITexture zhenFaTex = (UITexture)ToLua.CheckObject<UITexture>(L, 2);
			uIZhenFaView.ZhenFaTex = zhenFaTex;
			result = 0;
		}
		catch (Exception e)
		{
			result = LuaDLL.toluaL_exception(L, e, obj, "attempt to index ZhenFaTex on a nil value");
		}
		return result;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	private static int set_ZhenFaTexSolider(IntPtr L)
	{
		object obj = null;
		int result;
		try
		{
			obj = ToLua.ToObject(L, 1);
			UIZhenFaView uIZhenFaView = (UIZhenFaView)obj;
			UITexture zhenFaTexSolider = (UITexture)ToLua.CheckObject<UITexture>(L, 2);
			uIZhenFaView.ZhenFaTexSolider = zhenFaTexSolider;
			result = 0;
		}
		catch (Exception e)
		{
			result = LuaDLL.toluaL_exception(L, e, obj, "attempt to index ZhenFaTexSolider on a nil value");
		}
		return result;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	private static int set_xOffset(IntPtr L)
	{
		object obj = null;
		int result;
		try
		{
			obj = ToLua.ToObject(L, 1);
			UIZhenFaView uIZhenFaView = (UIZhenFaView)obj;
			// The Lua number is truncated toward zero before assignment, so -3.5 stores -3.
			int xOffset = (int)LuaDLL.luaL_checknumber(L, 2);
			uIZhenFaView.xOffset = xOffset;
			result = 0;
		}
		catch (Exception e)
		{
			result = LuaDLL.toluaL_exception(L, e, obj, "attempt to index xOffset on a nil value");
		}
		return result;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	private static int set_yOffset(IntPtr L)
	{
		object obj = null;
		int result;
		try
		{
			obj = ToLua.ToObject(L, 1);
			UIZhenFaView uIZhenFaView = (UIZhenFaView)obj;
			int yOffset = (int)LuaDLL.luaL_checknumber(L, 2);
			uIZhenFaView.yOffset = yOffset;
			result = 0;
		}
		catch (Exception e)
		{
			result = LuaDLL.toluaL_exception(L, e, obj, "attempt to index yOffset on a nil value");
		}
		return result;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	private static int set_xNewOffset(IntPtr L)
	{
		object obj = null;
		int result;
		try
		{
			obj = ToLua.ToObject(L, 1);
			UIZhenFaView uIZhenFaView = (UIZhenFaView)obj;
			int xNewOffset = (int)LuaDLL.luaL_checknumber(L, 2);
			uIZhenFaView.xNewOffset = xNewOffset;
			result = 0;
		}
		catch (Exception e)
		{
			result = LuaDLL.toluaL_exception(L, e, obj, "attempt to index xNewOffset on a nil value");
		}
		return result;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	private static int set_yNewOffset(IntPtr L)
	{
		object obj = null;
		int result;
		try
		{
			obj = ToLua.ToObject(L, 1);
			UIZhenFaView uIZhenFaView = (UIZhenFaView)obj;
			// This follows the same read, truncate and assign order as the other offset setters.
			int yNewOffset = (int)LuaDLL.luaL_checknumber(L, 2);
			uIZhenFaView.yNewOffset = yNewOffset;
			result = 0;
		}
		catch (Exception e)
		{
			result = LuaDLL.toluaL_exception(L, e, obj, "attempt to index yNewOffset on a nil value");
		}
		return result;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	private static int set_isUpdate(IntPtr L)
	{
		object obj = null;
		int result;
		try
		{
			obj = ToLua.ToObject(L, 1);
			UIZhenFaView uIZhenFaView = (UIZhenFaView)obj;
			// Slot 2 is read with luaL_checkboolean, and the field changes only after that read
			// succeeds.
			bool isUpdate = LuaDLL.luaL_checkboolean(L, 2);
			uIZhenFaView.isUpdate = isUpdate;
			result = 0;
		}
		catch (Exception e)
		{
			result = LuaDLL.toluaL_exception(L, e, obj, "attempt to index isUpdate on a nil value");
		}
		return result;
	}
}

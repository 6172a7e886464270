/// <summary>
/// Exposes SkillEffect to Lua through the ToLua runtime: Register declares the class with 11
/// functions, including a constructor under the name New and __tostring, and 32 variables, each
/// bound to one of the static callbacks below. Each callback receives the raw Lua state pointer and
/// reads its arguments from the Lua stack; every callback except New expects the SkillEffect at
/// index 1. It then calls the matching C# member, pushes any result and returns the count of values
/// pushed. Any .NET exception is caught inside the callback and handed to toluaL_exception instead
/// of escaping into native Lua code. Register must run on a LuaState before Lua code uses
/// SkillEffect; eight variables have setters and the rest are read-only from Lua.
/// </summary>
public class SkillEffectWrap {
    /// <summary>
    /// All useful members are static, so an instance of this wrapper holds no state and is never
    /// needed to make the binding work.
    /// </summary>
    public SkillEffectWrap() {
    }
    /// <summary>
    /// Must be called once per LuaState, typically while the binder registers all wrapped types,
    /// and before any Lua script indexes SkillEffect. Every RegFunction and RegVar call here
    /// attaches to the class opened by BeginClass, so they must stay between BeginClass and
    /// EndClass.
    /// </summary>
    public static void Register(LuaInterface.LuaState L) {
		// SkillEffect is declared with object as its base type and no extra metatable, so Lua sees
		// no inherited members beyond what object provides through ToLua.
		L.BeginClass(typeof(SkillEffect), typeof(object), null);
		// Each RegFunction pairs a Lua-visible name with a static callback cast to LuaCSFunction;
		// the Lua name must match what scripts call, while the C# callback name is free.
		L.RegFunction("BuildLinks", (LuaInterface.LuaCSFunction)BuildLinks);
		L.RegFunction("GetHitPercent", (LuaInterface.LuaCSFunction)GetHitPercent);
		L.RegFunction("GetSkillHit", (LuaInterface.LuaCSFunction)GetSkillHit);
		L.RegFunction("GetEditAttrV", (LuaInterface.LuaCSFunction)GetEditAttrV);
		L.RegFunction("GetBuffHitPercent", (LuaInterface.LuaCSFunction)GetBuffHitPercent);
		L.RegFunction("GetBUFFSkillHit", (LuaInterface.LuaCSFunction)GetBUFFSkillHit);
		L.RegFunction("Float3rdTriggerEnd_Lv", (LuaInterface.LuaCSFunction)Float3rdTriggerEnd_Lv);
		L.RegFunction("TriggerEndLv", (LuaInterface.LuaCSFunction)TriggerEndLv);
		L.RegFunction("conStr", (LuaInterface.LuaCSFunction)conStr);
		// Lua creates instances with SkillEffect.New(reader, id) rather than through a C#
		// constructor name; the callback checks the argument count itself because the constructor
		// takes a fixed pair of arguments.
		L.RegFunction("New", (LuaInterface.LuaCSFunction)_CreateSkillEffect);
		// __tostring reuses ToLua's shared op_ToString, so tostring(effect) in Lua yields whatever
		// SkillEffect.ToString returns.
		L.RegFunction("__tostring", (LuaInterface.LuaCSFunction)LuaInterface.ToLua.op_ToString);
		// RegVar takes a getter and a setter; SkillArriveObj has both, so Lua can read it and
		// assign a new SkillArriveInfo to it.
		L.RegVar("SkillArriveObj", (LuaInterface.LuaCSFunction)get_SkillArriveObj, (LuaInterface.LuaCSFunction)set_SkillArriveObj);
		// A null setter leaves the variable read-only through this binding: Lua can read IsDiejia,
		// but the wrapper supplies no callback for assigning it.
		L.RegVar("IsDiejia", (LuaInterface.LuaCSFunction)get_IsDiejia, null);
		L.RegVar("DiejiaFloor", (LuaInterface.LuaCSFunction)get_DiejiaFloor, null);
		L.RegVar("DiejiaType", (LuaInterface.LuaCSFunction)get_DiejiaType, null);
		L.RegVar("EndSkillTriggerObj", (LuaInterface.LuaCSFunction)get_EndSkillTriggerObj, (LuaInterface.LuaCSFunction)set_EndSkillTriggerObj);
		L.RegVar("ShengcunAudioFxObj", (LuaInterface.LuaCSFunction)get_ShengcunAudioFxObj, (LuaInterface.LuaCSFunction)set_ShengcunAudioFxObj);
		L.RegVar("BeijiAudioFxObj", (LuaInterface.LuaCSFunction)get_BeijiAudioFxObj, (LuaInterface.LuaCSFunction)set_BeijiAudioFxObj);
		L.RegVar("EffectYinchangAudioFxObj", (LuaInterface.LuaCSFunction)get_EffectYinchangAudioFxObj, (LuaInterface.LuaCSFunction)set_EffectYinchangAudioFxObj);
		L.RegVar("GrowWithLvID", (LuaInterface.LuaCSFunction)get_GrowWithLvID, null);
		L.RegVar("GrowWithLvPercentID", (LuaInterface.LuaCSFunction)get_GrowWithLvPercentID, null);
		L.RegVar("Zhandouli", (LuaInterface.LuaCSFunction)get_Zhandouli, null);
		L.RegVar("ZhandouliAdd", (LuaInterface.LuaCSFunction)get_ZhandouliAdd, null);
		L.RegVar("IsLvUp", (LuaInterface.LuaCSFunction)get_IsLvUp, null);
		// Zhuangtai is the only value-type variable here with a setter; its getter and setter go
		// through ToLua's generic Push and non-generic CheckObject rather than the number or
		// boolean calls used for primitives.
		L.RegVar("Zhuangtai", (LuaInterface.LuaCSFunction)get_Zhuangtai, (LuaInterface.LuaCSFunction)set_Zhuangtai);
		L.RegVar("_2ndZhuangtai", (LuaInterface.LuaCSFunction)get__2ndZhuangtai, null);
		L.RegVar("_3rdZhuangtai", (LuaInterface.LuaCSFunction)get__3rdZhuangtai, null);
		L.RegVar("Icon", (LuaInterface.LuaCSFunction)get_Icon, null);
		L.RegVar("BuffHitPercentArmy", (LuaInterface.LuaCSFunction)get_BuffHitPercentArmy, (LuaInterface.LuaCSFunction)set_BuffHitPercentArmy);
		L.RegVar("HitPoint", (LuaInterface.LuaCSFunction)get_HitPoint, null);
		L.RegVar("BuffHitPercent", (LuaInterface.LuaCSFunction)get_BuffHitPercent, null);
		L.RegVar("BUFFSkillHit", (LuaInterface.LuaCSFunction)get_BUFFSkillHit, null);
		L.RegVar("BUFFHitGrowHero", (LuaInterface.LuaCSFunction)get_BUFFHitGrowHero, null);
		L.RegVar("BUFFHitGrowSkillHit", (LuaInterface.LuaCSFunction)get_BUFFHitGrowSkillHit, null);
		L.RegVar("HitNo", (LuaInterface.LuaCSFunction)get_HitNo, null);
		L.RegVar("SkillRange", (LuaInterface.LuaCSFunction)get_SkillRange, (LuaInterface.LuaCSFunction)set_SkillRange);
		L.RegVar("IsZengyi", (LuaInterface.LuaCSFunction)get_IsZengyi, null);
		L.RegVar("PiaoXue", (LuaInterface.LuaCSFunction)get_PiaoXue, null);
		L.RegVar("EffectID", (LuaInterface.LuaCSFunction)get_EffectID, null);
		L.RegVar("ActiveTime", (LuaInterface.LuaCSFunction)get_ActiveTime, null);
		L.RegVar("EffectType", (LuaInterface.LuaCSFunction)get_EffectType, null);
		L.RegVar("HitType", (LuaInterface.LuaCSFunction)get_HitType, null);
		L.RegVar("ShuxingType", (LuaInterface.LuaCSFunction)get_ShuxingType, null);
		// Closes the class opened at BeginClass; registration calls after this point would no
		// longer attach to SkillEffect.
		L.EndClass();
	}
    /// <summary>
    /// The attribute marks the static method as a callback that native Lua invokes through a
    /// LuaCSFunction delegate, which ahead-of-time compiled builds need in order to generate the
    /// entry point.
    /// </summary>
    [LuaInterface.MonoPInvokeCallbackAttribute(typeof(LuaInterface.LuaCSFunction))]
	private static int _CreateSkillEffect(System.IntPtr L) {
		try {
			// lua_gettop gives the number of arguments Lua passed, since a constructor call has no
			// self value on the stack.
			int count = LuaInterface.LuaDLL.lua_gettop(L);
			// Only the two-argument form is supported; a call with one or three arguments takes
			// the else branch and raises a Lua error instead of constructing anything.
			if (count == 2)
			{
				ITabReader arg0 = (ITabReader)LuaInterface.ToLua.CheckObject<ITabReader>(L, 1);
				// luaL_checknumber returns a double, and the cast truncates toward zero, so
				// passing 3.9 from Lua builds the effect with 3 and -1.5 becomes -1.
				int arg1 = (int)LuaInterface.LuaDLL.luaL_checknumber(L, 2);
				SkillEffect obj = new SkillEffect(arg0,arg1);
				// PushObject hands Lua a userdata that refers to the new SkillEffect; returning 1
				// tells Lua that exactly one value is on the stack as the result.
				LuaInterface.ToLua.PushObject(L, obj);
				return 1;
			}
			else
			{
				// luaL_throw raises a Lua error carrying this message; its return value is passed
				// back only to satisfy the int signature, because control leaves through the Lua
				// error.
				return LuaInterface.LuaDLL.luaL_throw(L, "invalid arguments to ctor method: SkillEffect.New");
			}
		}
		catch(System.Exception e) {
			// toluaL_exception converts the caught .NET exception into a Lua error, so C# failures
			// inside SkillEffect's constructor surface in Lua with the exception's details rather
			// than crashing the host.
			return LuaInterface.LuaDLL.toluaL_exception(L, e);
		}
	}
    [LuaInterface.MonoPInvokeCallbackAttribute(typeof(LuaInterface.LuaCSFunction))]
	private static int BuildLinks(System.IntPtr L) {
		try {
			// CheckArgsCount counts the self value, so 1 means Lua must call effect:BuildLinks()
			// with the colon form and no further arguments.
			LuaInterface.ToLua.CheckArgsCount(L, 1);
			SkillEffect obj = (SkillEffect)LuaInterface.ToLua.CheckObject<SkillEffect>(L, 1);
			obj.BuildLinks();
			// BuildLinks returns void, so the callback reports zero results and Lua receives
			// nothing.
			return 0;
		}
		catch(System.Exception e) {
			return LuaInterface.LuaDLL.toluaL_exception(L, e);
		}
	}
    [LuaInterface.MonoPInvokeCallbackAttribute(typeof(LuaInterface.LuaCSFunction))]
	private static int GetHitPercent(System.IntPtr L) {
		try {
			// Two slots are required: the SkillEffect at index 1 and the int argument at index 2,
			// as in effect:GetHitPercent(2).
			LuaInterface.ToLua.CheckArgsCount(L, 2);
			SkillEffect obj = (SkillEffect)LuaInterface.ToLua.CheckObject<SkillEffect>(L, 1);
			// The double from Lua is truncated to int before the call, so a level passed as 2.9 is
			// looked up as 2.
			int arg0 = (int)LuaInterface.LuaDLL.luaL_checknumber(L, 2);
			float o = obj.GetHitPercent(arg0);
			// The float result is widened to double on the push, so a value such as 0.1f reaches
			// Lua as 0.10000000149011612, not exactly 0.1.
			LuaInterface.LuaDLL.lua_pushnumber(L, o);
			return 1;
		}
		catch(System.Exception e) {
			return LuaInterface.LuaDLL.toluaL_exception(L, e);
		}
	}
    [LuaInterface.MonoPInvokeCallbackAttribute(typeof(LuaInterface.LuaCSFunction))]
	private static int GetSkillHit(System.IntPtr L) {
		try {
			LuaInterface.ToLua.CheckArgsCount(L, 2);
			SkillEffect obj = (SkillEffect)LuaInterface.ToLua.CheckObject<SkillEffect>(L, 1);
			int arg0 = (int)LuaInterface.LuaDLL.luaL_checknumber(L, 2);
			float o = obj.GetSkillHit(arg0);
			LuaInterface.LuaDLL.lua_pushnumber(L, o);
			return 1;
		}
		catch(System.Exception e) {
			return LuaInterface.LuaDLL.toluaL_exception(L, e);
		}
	}
    [LuaInterface.MonoPInvokeCallbackAttribute(typeof(LuaInterface.LuaCSFunction))]
	private static int GetEditAttrV(System.IntPtr L) {
		try {
			LuaInterface.ToLua.CheckArgsCount(L, 2);
			SkillEffect obj = (SkillEffect)LuaInterface.ToLua.CheckObject<SkillEffect>(L, 1);
			int arg0 = (int)LuaInterface.LuaDLL.luaL_checknumber(L, 2);
			float o = obj.GetEditAttrV(arg0);
			LuaInterface.LuaDLL.lua_pushnumber(L, o);
			return 1;
		}
		catch(System.Exception e) {
			return LuaInterface.LuaDLL.toluaL_exception(L, e);
		}
	}
    [LuaInterface.MonoPInvokeCallbackAttribute(typeof(LuaInterface.LuaCSFunction))]
	private static int GetBuffHitPercent(System.IntPtr L) {
		try {
			// Three slots: self, a boolean at index 2 and a number at index 3, in that order;
			// swapping the two arguments fails the boolean check.
			LuaInterface.ToLua.CheckArgsCount(L, 3);
			SkillEffect obj = (SkillEffect)LuaInterface.ToLua.CheckObject<SkillEffect>(L, 1);
			// luaL_checkboolean raises a Lua error when index 2 is not a boolean, so Lua must pass
			// true or false rather than a number such as 0 or 1.
			bool arg0 = LuaInterface.LuaDLL.luaL_checkboolean(L, 2);
			int arg1 = (int)LuaInterface.LuaDLL.luaL_checknumber(L, 3);
			float o = obj.GetBuffHitPercent(arg0,arg1);
			LuaInterface.LuaDLL.lua_pushnumber(L, o);
			return 1;
		}
		catch(System.Exception e) {
			return LuaInterface.LuaDLL.toluaL_exception(L, e);
		}
	}
    [LuaInterface.MonoPInvokeCallbackAttribute(typeof(LuaInterface.LuaCSFunction))]
	private static int GetBUFFSkillHit(System.IntPtr L) {
		try {
			LuaInterface.ToLua.CheckArgsCount(L, 3);
			SkillEffect obj = (SkillEffect)LuaInterface.ToLua.CheckObject<SkillEffect>(L, 1);
			bool arg0 = LuaInterface.LuaDLL.luaL_checkboolean(L, 2);
			int arg1 = (int)LuaInterface.LuaDLL.luaL_checknumber(L, 3);
			float o = obj.GetBUFFSkillHit(arg0,arg1);
			LuaInterface.LuaDLL.lua_pushnumber(L, o);
			return 1;
		}
		catch(System.Exception e) {
			return LuaInterface.LuaDLL.toluaL_exception(L, e);
		}
	}
    [LuaInterface.MonoPInvokeCallbackAttribute(typeof(LuaInterface.LuaCSFunction))]
	private static int Float3rdTriggerEnd_Lv(System.IntPtr L) {
		try {
			LuaInterface.ToLua.CheckArgsCount(L, 2);
			SkillEffect obj = (SkillEffect)LuaInterface.ToLua.CheckObject<SkillEffect>(L, 1);
			int arg0 = (int)LuaInterface.LuaDLL.luaL_checknumber(L, 2);
			float o = obj.Float3rdTriggerEnd_Lv(arg0);
			LuaInterface.LuaDLL.lua_pushnumber(L, o);
			return 1;
		}
		catch(System.Exception e) {
			return LuaInterface.LuaDLL.toluaL_exception(L, e);
		}
	}
    [LuaInterface.MonoPInvokeCallbackAttribute(typeof(LuaInterface.LuaCSFunction))]
	private static int TriggerEndLv(System.IntPtr L) {
		try {
			LuaInterface.ToLua.CheckArgsCount(L, 1);
			SkillEffect obj = (SkillEffect)LuaInterface.ToLua.CheckObject<SkillEffect>(L, 1);
			// TriggerEndLv returns an int, so it is pushed with lua_pushinteger instead of
			// lua_pushnumber as the float-returning methods above are.
			int o = obj.TriggerEndLv();
			LuaInterface.LuaDLL.lua_pushinteger(L, o);
			return 1;
		}
		catch(System.Exception e) {
			return LuaInterface.LuaDLL.toluaL_exception(L, e);
		}
	}
    [LuaInterface.MonoPInvokeCallbackAttribute(typeof(LuaInterface.LuaCSFunction))]
	private static int conStr(System.IntPtr L) {
		try {
			LuaInterface.ToLua.CheckArgsCount(L, 1);
			SkillEffect obj = (SkillEffect)LuaInterface.ToLua.CheckObject<SkillEffect>(L, 1);
			// conStr returns a StringBuilder object rather than a string, so Lua receives a
			// reference to that builder as userdata, not a Lua string.
			System.Text.StringBuilder o = obj.conStr();
			// StringBuilder is a sealed class, which is why the sealed push form is used here
			// instead of the general PushObject.
			LuaInterface.ToLua.PushSealed<System.Text.StringBuilder>(L, o);
			return 1;
		}
		catch(System.Exception e) {
			return LuaInterface.LuaDLL.toluaL_exception(L, e);
		}
	}
    [LuaInterface.MonoPInvokeCallbackAttribute(typeof(LuaInterface.LuaCSFunction))]
	private static int get_SkillArriveObj(System.IntPtr L) {
		// o is declared outside the try so the catch block can pass it to toluaL_exception and
		// tell a nil receiver apart from other failures.
		object o = null;
		try {
			o = LuaInterface.ToLua.ToObject(L, 1);
			// If Lua indexed a nil value, o is null and reading the property throws
			// NullReferenceException, which the catch turns into the message below.
			SkillEffect obj = (SkillEffect)o;
			SkillArriveInfo ret = obj.SkillArriveObj;
			// The SkillArriveInfo is pushed as an object reference, so Lua code that changes
			// fields on it acts on the same object the SkillEffect holds.
			LuaInterface.ToLua.PushObject(L, ret);
			return 1;
		}
		catch(System.Exception e) {
			// toluaL_exception receives the receiver and a fallback message; when the receiver was
			// nil, Lua sees this nil-index message rather than a raw .NET exception.
			return LuaInterface.LuaDLL.toluaL_exception(L, e, o, "attempt to index SkillArriveObj on a nil value");
		}
	}
    [LuaInterface.MonoPInvokeCallbackAttribute(typeof(LuaInterface.LuaCSFunction))]
	private static int get_IsDiejia(System.IntPtr L) {
		object o = null;
		try {
			o = LuaInterface.ToLua.ToObject(L, 1);
			SkillEffect obj = (SkillEffect)o;
			bool ret = obj.IsDiejia;
			// Boolean properties map straight to Lua booleans, so IsDiejia reads as true or false
			// in scripts, not as 1 or 0.
			LuaInterface.LuaDLL.lua_pushboolean(L, ret);
			return 1;
		}
		catch(System.Exception e) {
			return LuaInterface.LuaDLL.toluaL_exception(L, e, o, "attempt to index IsDiejia on a nil value");
		}
	}
    [LuaInterface.MonoPInvokeCallbackAttribute(typeof(LuaInterface.LuaCSFunction))]
	private static int get_DiejiaFloor(System.IntPtr L) {
		object o = null;
		try {
			o = LuaInterface.ToLua.ToObject(L, 1);
			SkillEffect obj = (SkillEffect)o;
			// DiejiaFloor is a short; it is widened to double for lua_pushnumber, so a value such
			// as 5 arrives in Lua as a number equal to 5.
			short ret = obj.DiejiaFloor;
			LuaInterface.LuaDLL.lua_pushnumber(L, ret);
			return 1;
		}
		catch(System.Exception e) {
			return LuaInterface.LuaDLL.toluaL_exception(L, e, o, "attempt to index DiejiaFloor on a nil value");
		}
	}
    [LuaInterface.MonoPInvokeCallbackAttribute(typeof(LuaInterface.LuaCSFunction))]
	private static int get_DiejiaType(System.IntPtr L) {
		object o = null;
		try {
			o = LuaInterface.ToLua.ToObject(L, 1);
			SkillEffect obj = (SkillEffect)o;
			short ret = obj.DiejiaType;
			LuaInterface.LuaDLL.lua_pushnumber(L, ret);
			return 1;
		}
		catch(System.Exception e) {
			return LuaInterface.LuaDLL.toluaL_exception(L, e, o, "attempt to index DiejiaType on a nil value");
		}
	}
    [LuaInterface.MonoPInvokeCallbackAttribute(typeof(LuaInterface.LuaCSFunction))]
	private static int get_EndSkillTriggerObj(System.IntPtr L) {
		object o = null;
		try {
			o = LuaInterface.ToLua.ToObject(L, 1);
			SkillEffect obj = (SkillEffect)o;
			SkillTriggerInfo ret = obj.EndSkillTriggerObj;
			// A null SkillTriggerInfo is pushed through PushObject as well, so Lua code should
			// check the result before indexing it.
			LuaInterface.ToLua.PushObject(L, ret);
			return 1;
		}
		catch(System.Exception e) {
			return LuaInterface.LuaDLL.toluaL_exception(L, e, o, "attempt to index EndSkillTriggerObj on a nil value");
		}
	}
    [LuaInterface.MonoPInvokeCallbackAttribute(typeof(LuaInterface.LuaCSFunction))]
	private static int get_ShengcunAudioFxObj(System.IntPtr L) {
		object o = null;
		try {
			o = LuaInterface.ToLua.ToObject(L, 1);
			SkillEffect obj = (SkillEffect)o;
			AudioFxInfo ret = obj.ShengcunAudioFxObj;
			LuaInterface.ToLua.PushObject(L, ret);
			return 1;
		}
		catch(System.Exception e) {
			return LuaInterface.LuaDLL.toluaL_exception(L, e, o, "attempt to index ShengcunAudioFxObj on a nil value");
		}
	}
    [LuaInterface.MonoPInvokeCallbackAttribute(typeof(LuaInterface.LuaCSFunction))]
	private static int get_BeijiAudioFxObj(System.IntPtr L) {
		object o = null;
		try {
			o = LuaInterface.ToLua.ToObject(L, 1);
			SkillEffect obj = (SkillEffect)o;
			AudioFxInfo ret = obj.BeijiAudioFxObj;
			LuaInterface.ToLua.PushObject(L, ret);
			return 1;
		}
		catch(System.Exception e) {
			return LuaInterface.LuaDLL.toluaL_exception(L, e, o, "attempt to index BeijiAudioFxObj on a nil value");
		}
	}
    [LuaInterface.MonoPInvokeCallbackAttribute(typeof(LuaInterface.LuaCSFunction))]
	private static int get_EffectYinchangAudioFxObj(System.IntPtr L) {
		object o = null;
		try {
			o = LuaInterface.ToLua.ToObject(L, 1);
			SkillEffect obj = (SkillEffect)o;
			AudioFxInfo ret = obj.EffectYinchangAudioFxObj;
			LuaInterface.ToLua.PushObject(L, ret);
			return 1;
		}
		catch(System.Exception e) {
			return LuaInterface.LuaDLL.toluaL_exception(L, e, o, "attempt to index EffectYinchangAudioFxObj on a nil value");
		}
	}
    [LuaInterface.MonoPInvokeCallbackAttribute(typeof(LuaInterface.LuaCSFunction))]
	private static int get_GrowWithLvID(System.IntPtr L) {
		object o = null;
		try {
			o = LuaInterface.ToLua.ToObject(L, 1);
			SkillEffect obj = (SkillEffect)o;
			// GrowWithLvID is stored as a short, so Lua can read it but any value wider than 16
			// bits cannot have come from this field.
			short ret = obj.GrowWithLvID;
			LuaInterface.LuaDLL.lua_pushnumber(L, ret);
			return 1;
		}
		catch(System.Exception e) {
			return LuaInterface.LuaDLL.toluaL_exception(L, e, o, "attempt to index GrowWithLvID on a nil value");
		}
	}
    [LuaInterface.MonoPInvokeCallbackAttribute(typeof(LuaInterface.LuaCSFunction))]
	private static int get_GrowWithLvPercentID(System.IntPtr L) {
		object o = null;
		try {
			o = LuaInterface.ToLua.ToObject(L, 1);
			SkillEffect obj = (SkillEffect)o;
			short ret = obj.GrowWithLvPercentID;
			LuaInterface.LuaDLL.lua_pushnumber(L, ret);
			return 1;
		}
		catch(System.Exception e) {
			return LuaInterface.LuaDLL.toluaL_exception(L, e, o, "attempt to index GrowWithLvPercentID on a nil value");
		}
	}
    [LuaInterface.MonoPInvokeCallbackAttribute(typeof(LuaInterface.LuaCSFunction))]
	private static int get_Zhandouli(System.IntPtr L) {
		object o = null;
		try {
			o = LuaInterface.ToLua.ToObject(L, 1);
			SkillEffect obj = (SkillEffect)o;
			// Zhandouli is a float, and like the other float properties it reaches Lua widened to
			// double with the same rounding seen in its C# value.
			float ret = obj.Zhandouli;
			LuaInterface.LuaDLL.lua_pushnumber(L, ret);
			return 1;
		}
		catch(System.Exception e) {
			return LuaInterface.LuaDLL.toluaL_exception(L, e, o, "attempt to index Zhandouli on a nil value");
		}
	}
    [LuaInterface.MonoPInvokeCallbackAttribute(typeof(LuaInterface.LuaCSFunction))]
	private static int get_ZhandouliAdd(System.IntPtr L) {
		object o = null;
		try {
			o = LuaInterface.ToLua.ToObject(L, 1);
			SkillEffect obj = (SkillEffect)o;
			float ret = obj.ZhandouliAdd;
			LuaInterface.LuaDLL.lua_pushnumber(L, ret);
			return 1;
		}
		catch(System.Exception e) {
			return LuaInterface.LuaDLL.toluaL_exception(L, e, o, "attempt to index ZhandouliAdd on a nil value");
		}
	}
    [LuaInterface.MonoPInvokeCallbackAttribute(typeof(LuaInterface.LuaCSFunction))]
	private static int get_IsLvUp(System.IntPtr L) {
		object o = null;
		try {
			o = LuaInterface.ToLua.ToObject(L, 1);
			SkillEffect obj = (SkillEffect)o;
			// IsLvUp is an int, not a bool, so Lua receives a number and a test such as if
			// effect.IsLvUp then is true even when the value is 0.
			int ret = obj.IsLvUp;
			LuaInterface.LuaDLL.lua_pushinteger(L, ret);
			return 1;
		}
		catch(System.Exception e) {
			return LuaInterface.LuaDLL.toluaL_exception(L, e, o, "attempt to index IsLvUp on a nil value");
		}
	}
    [LuaInterface.MonoPInvokeCallbackAttribute(typeof(LuaInterface.LuaCSFunction))]
	private static int get_Zhuangtai(System.IntPtr L) {
		object o = null;
		try {
			o = LuaInterface.ToLua.ToObject(L, 1);
			SkillEffect obj = (SkillEffect)o;
			SkillEffectBOOLST ret = obj.Zhuangtai;
			// The Zhuangtai value of type SkillEffectBOOLST goes through ToLua's generic Push,
			// which picks the conversion by the value's type instead of a fixed number or boolean
			// push.
			LuaInterface.ToLua.Push(L, ret);
			return 1;
		}
		catch(System.Exception e) {
			return LuaInterface.LuaDLL.toluaL_exception(L, e, o, "attempt to index Zhuangtai on a nil value");
		}
	}
    [LuaInterface.MonoPInvokeCallbackAttribute(typeof(LuaInterface.LuaCSFunction))]
	private static int get__2ndZhuangtai(System.IntPtr L) {
		object o = null;
		try {
			o = LuaInterface.ToLua.ToObject(L, 1);
			SkillEffect obj = (SkillEffect)o;
			// _2ndZhuangtai is an int and _3rdZhuangtai on the next getter is a float, so the two
			// are pushed with different calls even though their names match.
			int ret = obj._2ndZhuangtai;
			LuaInterface.LuaDLL.lua_pushinteger(L, ret);
			return 1;
		}
		catch(System.Exception e) {
			return LuaInterface.LuaDLL.toluaL_exception(L, e, o, "attempt to index _2ndZhuangtai on a nil value");
		}
	}
    [LuaInterface.MonoPInvokeCallbackAttribute(typeof(LuaInterface.LuaCSFunction))]
	private static int get__3rdZhuangtai(System.IntPtr L) {
		object o = null;
		try {
			o = LuaInterface.ToLua.ToObject(L, 1);
			SkillEffect obj = (SkillEffect)o;
			float ret = obj._3rdZhuangtai;
			LuaInterface.LuaDLL.lua_pushnumber(L, ret);
			return 1;
		}
		catch(System.Exception e) {
			return LuaInterface.LuaDLL.toluaL_exception(L, e, o, "attempt to index _3rdZhuangtai on a nil value");
		}
	}
    [LuaInterface.MonoPInvokeCallbackAttribute(typeof(LuaInterface.LuaCSFunction))]
	private static int get_Icon(System.IntPtr L) {
		object o = null;
		try {
			o = LuaInterface.ToLua.ToObject(L, 1);
			SkillEffect obj = (SkillEffect)o;
			string ret = obj.Icon;
			// Icon is pushed as a Lua string, so Lua gets a copy of the text rather than a
			// reference to a .NET string.
			LuaInterface.LuaDLL.lua_pushstring(L, ret);
			return 1;
		}
		catch(System.Exception e) {
			return LuaInterface.LuaDLL.toluaL_exception(L, e, o, "attempt to index Icon on a nil value");
		}
	}
    [LuaInterface.MonoPInvokeCallbackAttribute(typeof(LuaInterface.LuaCSFunction))]
	private static int get_BuffHitPercentArmy(System.IntPtr L) {
		object o = null;
		try {
			o = LuaInterface.ToLua.ToObject(L, 1);
			SkillEffect obj = (SkillEffect)o;
			float ret = obj.BuffHitPercentArmy;
			LuaInterface.LuaDLL.lua_pushnumber(L, ret);
			return 1;
		}
		catch(System.Exception e) {
			return LuaInterface.LuaDLL.toluaL_exception(L, e, o, "attempt to index BuffHitPercentArmy on a nil value");
		}
	}
    [LuaInterface.MonoPInvokeCallbackAttribute(typeof(LuaInterface.LuaCSFunction))]
	private static int get_HitPoint(System.IntPtr L) {
		object o = null;
		try {
			o = LuaInterface.ToLua.ToObject(L, 1);
			SkillEffect obj = (SkillEffect)o;
			float ret = obj.HitPoint;
			LuaInterface.LuaDLL.lua_pushnumber(L, ret);
			return 1;
		}
		catch(System.Exception e) {
			return LuaInterface.LuaDLL.toluaL_exception(L, e, o, "attempt to index HitPoint on a nil value");
		}
	}
    [LuaInterface.MonoPInvokeCallbackAttribute(typeof(LuaInterface.LuaCSFunction))]
	private static int get_BuffHitPercent(System.IntPtr L) {
		object o = null;
		try {
			o = LuaInterface.ToLua.ToObject(L, 1);
			SkillEffect obj = (SkillEffect)o;
			float ret = obj.BuffHitPercent;
			LuaInterface.LuaDLL.lua_pushnumber(L, ret);
			return 1;
		}
		catch(System.Exception e) {
			return LuaInterface.LuaDLL.toluaL_exception(L, e, o, "attempt to index BuffHitPercent on a nil value");
		}
	}
    [LuaInterface.MonoPInvokeCallbackAttribute(typeof(LuaInterface.LuaCSFunction))]
	private static int get_BUFFSkillHit(System.IntPtr L) {
		object o = null;
		try {
			o = LuaInterface.ToLua.ToObject(L, 1);
			SkillEffect obj = (SkillEffect)o;
			float ret = obj.BUFFSkillHit;
			LuaInterface.LuaDLL.lua_pushnumber(L, ret);
			return 1;
		}
		catch(System.Exception e) {
			return LuaInterface.LuaDLL.toluaL_exception(L, e, o, "attempt to index BUFFSkillHit on a nil value");
		}
	}
    [LuaInterface.MonoPInvokeCallbackAttribute(typeof(LuaInterface.LuaCSFunction))]
	private static int get_BUFFHitGrowHero(System.IntPtr L) {
		object o = null;
		try {
			o = LuaInterface.ToLua.ToObject(L, 1);
			SkillEffect obj = (SkillEffect)o;
			float ret = obj.BUFFHitGrowHero;
			LuaInterface.LuaDLL.lua_pushnumber(L, ret);
			return 1;
		}
		catch(System.Exception e) {
			return LuaInterface.LuaDLL.toluaL_exception(L, e, o, "attempt to index BUFFHitGrowHero on a nil value");
		}
	}
    [LuaInterface.MonoPInvokeCallbackAttribute(typeof(LuaInterface.LuaCSFunction))]
	private static int get_BUFFHitGrowSkillHit(System.IntPtr L) {
		object o = null;
		try {
			o = LuaInterface.ToLua.ToObject(L, 1);
			SkillEffect obj = (SkillEffect)o;
			float ret = obj.BUFFHitGrowSkillHit;
			LuaInterface.LuaDLL.lua_pushnumber(L, ret);
			return 1;
		}
		catch(System.Exception e) {
			return LuaInterface.LuaDLL.toluaL_exception(L, e, o, "attempt to index BUFFHitGrowSkillHit on a nil value");
		}
	}
    [LuaInterface.MonoPInvokeCallbackAttribute(typeof(LuaInterface.LuaCSFunction))]
	private static int get_HitNo(System.IntPtr L) {
		object o = null;
		try {
			o = LuaInterface.ToLua.ToObject(L, 1);
			SkillEffect obj = (SkillEffect)o;
			float ret = obj.HitNo;
			LuaInterface.LuaDLL.lua_pushnumber(L, ret);
			return 1;
		}
		catch(System.Exception e) {
			return LuaInterface.LuaDLL.toluaL_exception(L, e, o, "attempt to index HitNo on a nil value");
		}
	}
    [LuaInterface.MonoPInvokeCallbackAttribute(typeof(LuaInterface.LuaCSFunction))]
	private static int get_SkillRange(System.IntPtr L) {
		object o = null;
		try {
			o = LuaInterface.ToLua.ToObject(L, 1);
			SkillEffect obj = (SkillEffect)o;
			SkillRangeInfo ret = obj.SkillRange;
			// SkillRange is pushed as an object reference, so Lua can read and change the same
			// SkillRangeInfo the effect holds.
			LuaInterface.ToLua.PushObject(L, ret);
			return 1;
		}
		catch(System.Exception e) {
			return LuaInterface.LuaDLL.toluaL_exception(L, e, o, "attempt to index SkillRange on a nil value");
		}
	}
    [LuaInterface.MonoPInvokeCallbackAttribute(typeof(LuaInterface.LuaCSFunction))]
	private static int get_IsZengyi(System.IntPtr L) {
		object o = null;
		try {
			o = LuaInterface.ToLua.ToObject(L, 1);
			SkillEffect obj = (SkillEffect)o;
			bool ret = obj.IsZengyi;
			LuaInterface.LuaDLL.lua_pushboolean(L, ret);
			return 1;
		}
		catch(System.Exception e) {
			return LuaInterface.LuaDLL.toluaL_exception(L, e, o, "attempt to index IsZengyi on a nil value");
		}
	}
    [LuaInterface.MonoPInvokeCallbackAttribute(typeof(LuaInterface.LuaCSFunction))]
	private static int get_PiaoXue(System.IntPtr L) {
		object o = null;
		try {
			o = LuaInterface.ToLua.ToObject(L, 1);
			SkillEffect obj = (SkillEffect)o;
			bool ret = obj.PiaoXue;
			LuaInterface.LuaDLL.lua_pushboolean(L, ret);
			return 1;
		}
		catch(System.Exception e) {
			return LuaInterface.LuaDLL.toluaL_exception(L, e, o, "attempt to index PiaoXue on a nil value");
		}
	}
    [LuaInterface.MonoPInvokeCallbackAttribute(typeof(LuaInterface.LuaCSFunction))]
	private static int get_EffectID(System.IntPtr L) {
		object o = null;
		try {
			o = LuaInterface.ToLua.ToObject(L, 1);
			SkillEffect obj = (SkillEffect)o;
			int ret = obj.EffectID;
			LuaInterface.LuaDLL.lua_pushinteger(L, ret);
			return 1;
		}
		catch(System.Exception e) {
			return LuaInterface.LuaDLL.toluaL_exception(L, e, o, "attempt to index EffectID on a nil value");
		}
	}
    [LuaInterface.MonoPInvokeCallbackAttribute(typeof(LuaInterface.LuaCSFunction))]
	private static int get_ActiveTime(System.IntPtr L) {
		object o = null;
		try {
			o = LuaInterface.ToLua.ToObject(L, 1);
			SkillEffect obj = (SkillEffect)o;
			float ret = obj.ActiveTime;
			LuaInterface.LuaDLL.lua_pushnumber(L, ret);
			return 1;
		}
		catch(System.Exception e) {
			return LuaInterface.LuaDLL.toluaL_exception(L, e, o, "attempt to index ActiveTime on a nil value");
		}
	}
    [LuaInterface.MonoPInvokeCallbackAttribute(typeof(LuaInterface.LuaCSFunction))]
	private static int get_EffectType(System.IntPtr L) {
		object o = null;
		try {
			o = LuaInterface.ToLua.ToObject(L, 1);
			SkillEffect obj = (SkillEffect)o;
			SkillEffectType ret = obj.EffectType;
			// EffectType, HitType and ShuxingType are pushed with ToLua's generic Push, leaving
			// the Lua form of each enum to ToLua's push rules for that type.
			LuaInterface.ToLua.Push(L, ret);
			return 1;
		}
		catch(System.Exception e) {
			return LuaInterface.LuaDLL.toluaL_exception(L, e, o, "attempt to index EffectType on a nil value");
		}
	}
    [LuaInterface.MonoPInvokeCallbackAttribute(typeof(LuaInterface.LuaCSFunction))]
	private static int get_HitType(System.IntPtr L) {
		object o = null;
		try {
			o = LuaInterface.ToLua.ToObject(L, 1);
			SkillEffect obj = (SkillEffect)o;
			SkillHitType ret = obj.HitType;
			LuaInterface.ToLua.Push(L, ret);
			return 1;
		}
		catch(System.Exception e) {
			return LuaInterface.LuaDLL.toluaL_exception(L, e, o, "attempt to index HitType on a nil value");
		}
	}
    [LuaInterface.MonoPInvokeCallbackAttribute(typeof(LuaInterface.LuaCSFunction))]
	private static int get_ShuxingType(System.IntPtr L) {
		object o = null;
		try {
			o = LuaInterface.ToLua.ToObject(L, 1);
			SkillEffect obj = (SkillEffect)o;
			SkillDVType ret = obj.ShuxingType;
			LuaInterface.ToLua.Push(L, ret);
			return 1;
		}
		catch(System.Exception e) {
			return LuaInterface.LuaDLL.toluaL_exception(L, e, o, "attempt to index ShuxingType on a nil value");
		}
	}
    [LuaInterface.MonoPInvokeCallbackAttribute(typeof(LuaInterface.LuaCSFunction))]
	private static int set_SkillArriveObj(System.IntPtr L) {
		object o = null;
		try {
			o = LuaInterface.ToLua.ToObject(L, 1);
			SkillEffect obj = (SkillEffect)o;
			// CheckObject raises a Lua error if index 2 is not a SkillArriveInfo, so the field is
			// never assigned an object of another type through this path.
			SkillArriveInfo arg0 = (SkillArriveInfo)LuaInterface.ToLua.CheckObject<SkillArriveInfo>(L, 2);
			obj.SkillArriveObj = arg0;
			// Returning 0 tells Lua that an assignment produces no value.
			return 0;
		}
		catch(System.Exception e) {
			// The nil-index message is reused for setters, so assigning on a nil receiver reports
			// the same text as reading from one.
			return LuaInterface.LuaDLL.toluaL_exception(L, e, o, "attempt to index SkillArriveObj on a nil value");
		}
	}
    [LuaInterface.MonoPInvokeCallbackAttribute(typeof(LuaInterface.LuaCSFunction))]
	private static int set_EndSkillTriggerObj(System.IntPtr L) {
		object o = null;
		try {
			o = LuaInterface.ToLua.ToObject(L, 1);
			SkillEffect obj = (SkillEffect)o;
			SkillTriggerInfo arg0 = (SkillTriggerInfo)LuaInterface.ToLua.CheckObject<SkillTriggerInfo>(L, 2);
			obj.EndSkillTriggerObj = arg0;
			return 0;
		}
		catch(System.Exception e) {
			return LuaInterface.LuaDLL.toluaL_exception(L, e, o, "attempt to index EndSkillTriggerObj on a nil value");
		}
	}
    [LuaInterface.MonoPInvokeCallbackAttribute(typeof(LuaInterface.LuaCSFunction))]
	private static int set_ShengcunAudioFxObj(System.IntPtr L) {
		object o = null;
		try {
			o = LuaInterface.ToLua.ToObject(L, 1);
			SkillEffect obj = (SkillEffect)o;
			AudioFxInfo arg0 = (AudioFxInfo)LuaInterface.ToLua.CheckObject<AudioFxInfo>(L, 2);
			obj.ShengcunAudioFxObj = arg0;
			return 0;
		}
		catch(System.Exception e) {
			return LuaInterface.LuaDLL.toluaL_exception(L, e, o, "attempt to index ShengcunAudioFxObj on a nil value");
		}
	}
    [LuaInterface.MonoPInvokeCallbackAttribute(typeof(LuaInterface.LuaCSFunction))]
	private static int set_BeijiAudioFxObj(System.IntPtr L) {
		object o = null;
		try {
			o = LuaInterface.ToLua.ToObject(L, 1);
			SkillEffect obj = (SkillEffect)o;
			AudioFxInfo arg0 = (AudioFxInfo)LuaInterface.ToLua.CheckObject<AudioFxInfo>(L, 2);
			obj.BeijiAudioFxObj = arg0;
			return 0;
		}
		catch(System.Exception e) {
			return LuaInterface.LuaDLL.toluaL_exception(L, e, o, "attempt to index BeijiAudioFxObj on a nil value");
		}
	}
    [LuaInterface.MonoPInvokeCallbackAttribute(typeof(LuaInterface.LuaCSFunction))]
	private static int set_EffectYinchangAudioFxObj(System.IntPtr L) {
		object o = null;
		try {
			o = LuaInterface.ToLua.ToObject(L, 1);
			SkillEffect obj = (SkillEffect)o;
			AudioFxInfo arg0 = (AudioFxInfo)LuaInterface.ToLua.CheckObject<AudioFxInfo>(L, 2);
			obj.EffectYinchangAudioFxObj = arg0;
			return 0;
		}
		catch(System.Exception e) {
			return LuaInterface.LuaDLL.toluaL_exception(L, e, o, "attempt to index EffectYinchangAudioFxObj on a nil value");
		}
	}
    [LuaInterface.MonoPInvokeCallbackAttribute(typeof(LuaInterface.LuaCSFunction))]
	private static int set_Zhuangtai(System.IntPtr L) {
		object o = null;
		try {
			o = LuaInterface.ToLua.ToObject(L, 1);
			SkillEffect obj = (SkillEffect)o;
			// The non-generic CheckObject returns object, which is then cast to SkillEffectBOOLST;
			// a value of another type fails at the check or at this cast and becomes a Lua error
			// through the catch.
			SkillEffectBOOLST arg0 = (SkillEffectBOOLST)LuaInterface.ToLua.CheckObject(L, 2, typeof(SkillEffectBOOLST));
			obj.Zhuangtai = arg0;
			return 0;
		}
		catch(System.Exception e) {
			return LuaInterface.LuaDLL.toluaL_exception(L, e, o, "attempt to index Zhuangtai on a nil value");
		}
	}
    [LuaInterface.MonoPInvokeCallbackAttribute(typeof(LuaInterface.LuaCSFunction))]
	private static int set_BuffHitPercentArmy(System.IntPtr L) {
		object o = null;
		try {
			o = LuaInterface.ToLua.ToObject(L, 1);
			SkillEffect obj = (SkillEffect)o;
			// The Lua double is narrowed to float, so an assigned value such as 0.1 is stored as
			// the nearest float and reads back through the getter as 0.10000000149011612.
			float arg0 = (float)LuaInterface.LuaDLL.luaL_checknumber(L, 2);
			obj.BuffHitPercentArmy = arg0;
			return 0;
		}
		catch(System.Exception e) {
			return LuaInterface.LuaDLL.toluaL_exception(L, e, o, "attempt to index BuffHitPercentArmy on a nil value");
		}
	}
    [LuaInterface.MonoPInvokeCallbackAttribute(typeof(LuaInterface.LuaCSFunction))]
	private static int set_SkillRange(System.IntPtr L) {
		object o = null;
		try {
			o = LuaInterface.ToLua.ToObject(L, 1);
			SkillEffect obj = (SkillEffect)o;
			// Assigning a new SkillRangeInfo replaces the reference held by the effect; Lua code
			// still holding the old object no longer changes the effect's range.
			SkillRangeInfo arg0 = (SkillRangeInfo)LuaInterface.ToLua.CheckObject<SkillRangeInfo>(L, 2);
			obj.SkillRange = arg0;
			return 0;
		}
		catch(System.Exception e) {
			return LuaInterface.LuaDLL.toluaL_exception(L, e, o, "attempt to index SkillRange on a nil value");
		}
	}
}

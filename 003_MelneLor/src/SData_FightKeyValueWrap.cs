/*
 * Publishes SData_FightKeyValue to Lua through ToLua. Register opens a class table whose base is
 * MonoEX.Singleton<SData_FightKeyValue>, binds five instance methods, a constructor named New, a
 * __tostring handler and one accessor per property, then closes the table with EndClass. Each
 * callback receives the raw Lua state, takes the receiver from stack slot 1 and any argument from
 * slot 2 onward, calls the C# member, pushes what it returns and reports how many values it
 * pushed. Most properties get only a getter, while the audio objects, LianzhanNO, LianzhanAudioFx,
 * ShadiAudioFx and Zhandoulixianshi also get setters. Every callback catches exceptions and turns
 * them into Lua errors with toluaL_exception.
 */
using System;
using System.Text;
using LuaInterface;

/// <summary>
/// Holds only static members: Register plus the callbacks it hands to Lua, with no state of its own
/// kept between calls.
/// </summary>
public class SData_FightKeyValueWrap
{
	/// <summary>
	/// Must run on the LuaState before any script touches SData_FightKeyValue. Each string is the
	/// key Lua code indexes, and the delegate beside it is the private callback further down that
	/// serves that key.
	/// </summary>
	public static void Register(LuaState L)
	{
		// BeginClass gives the singleton type as the base, so ToLua links this class table to the
		// one registered for MonoEX.Singleton<SData_FightKeyValue>.
		L.BeginClass(typeof(SData_FightKeyValue), typeof(MonoEX.Singleton<SData_FightKeyValue>), null);
		// AvatarMB2HitTime, GetHeroTonghangByType and GetArmyTonghangByType each hand back one
		// number, and BuildLinks hands back nothing.
		L.RegFunction("AvatarMB2HitTime", (LuaCSFunction)AvatarMB2HitTime);
		L.RegFunction("GetHeroTonghangByType", (LuaCSFunction)GetHeroTonghangByType);
		L.RegFunction("GetArmyTonghangByType", (LuaCSFunction)GetArmyTonghangByType);
		L.RegFunction("BuildLinks", (LuaCSFunction)BuildLinks);
		// getMd5Str is the one method here whose result reaches Lua as a C# object rather than as
		// a number.
		L.RegFunction("getMd5Str", (LuaCSFunction)getMd5Str);
		// New maps to the constructor wrapper below, which accepts no arguments at all.
		L.RegFunction("New", (LuaCSFunction)_CreateSData_FightKeyValue);
		// __tostring is a metamethod entry, so tostring(obj) in Lua goes through ToLua's generic
		// op_ToString rather than through a callback in this class.
		L.RegFunction("__tostring", (LuaCSFunction)ToLua.op_ToString);
		// Passing null as the setter registers the property with a getter only, and every RegVar
		// from here down to MaxLv has that shape.
		L.RegVar("HeroLianzhanNo", (LuaCSFunction)get_HeroLianzhanNo, null);
		L.RegVar("LianzhanTime", (LuaCSFunction)get_LianzhanTime, null);
		L.RegVar("BloodSpan", (LuaCSFunction)get_BloodSpan, null);
		L.RegVar("Cnu", (LuaCSFunction)get_Cnu, null);
		L.RegVar("Nnu", (LuaCSFunction)get_Nnu, null);
		L.RegVar("NengliangMax", (LuaCSFunction)get_NengliangMax, null);
		L.RegVar("CTili", (LuaCSFunction)get_CTili, null);
		L.RegVar("ArmyToArmyDis", (LuaCSFunction)get_ArmyToArmyDis, null);
		L.RegVar("DaobingTonghang", (LuaCSFunction)get_DaobingTonghang, null);
		L.RegVar("QiangbingTonghang", (LuaCSFunction)get_QiangbingTonghang, null);
		L.RegVar("QibingTonghang", (LuaCSFunction)get_QibingTonghang, null);
		L.RegVar("GongbingTonghang", (LuaCSFunction)get_GongbingTonghang, null);
		L.RegVar("KaichangGushengTime", (LuaCSFunction)get_KaichangGushengTime, null);
		L.RegVar("LianzhanNengliangGrowID", (LuaCSFunction)get_LianzhanNengliangGrowID, null);
		L.RegVar("TimeNengliang", (LuaCSFunction)get_TimeNengliang, null);
		L.RegVar("ArmyNoMin", (LuaCSFunction)get_ArmyNoMin, null);
		L.RegVar("ArmyNoMax", (LuaCSFunction)get_ArmyNoMax, null);
		L.RegVar("CameraSpeed", (LuaCSFunction)get_CameraSpeed, null);
		L.RegVar("LeidaSuofangTime", (LuaCSFunction)get_LeidaSuofangTime, null);
		L.RegVar("LeidaSuofangJuli", (LuaCSFunction)get_LeidaSuofangJuli, null);
		L.RegVar("ChetuiTime", (LuaCSFunction)get_ChetuiTime, null);
		L.RegVar("MaxNengliangHuifu", (LuaCSFunction)get_MaxNengliangHuifu, null);
		L.RegVar("BattleSpeed", (LuaCSFunction)get_BattleSpeed, null);
		L.RegVar("HeroToHeroNengliang", (LuaCSFunction)get_HeroToHeroNengliang, null);
		L.RegVar("HeroToArmyNengliang", (LuaCSFunction)get_HeroToArmyNengliang, null);
		L.RegVar("ArmyToHeroNengliang", (LuaCSFunction)get_ArmyToHeroNengliang, null);
		L.RegVar("ArmyToArmyNengliang", (LuaCSFunction)get_ArmyToArmyNengliang, null);
		L.RegVar("HpLostNengliang", (LuaCSFunction)get_HpLostNengliang, null);
		L.RegVar("LianzhanNumNengliang", (LuaCSFunction)get_LianzhanNumNengliang, null);
		L.RegVar("LianzhanNengliang", (LuaCSFunction)get_LianzhanNengliang, null);
		L.RegVar("DafeiAPercentage", (LuaCSFunction)get_DafeiAPercentage, null);
		L.RegVar("DafeiBPercentage", (LuaCSFunction)get_DafeiBPercentage, null);
		L.RegVar("DafeiGaodu", (LuaCSFunction)get_DafeiGaodu, null);
		L.RegVar("DafeiYuandu", (LuaCSFunction)get_DafeiYuandu, null);
		L.RegVar("DafeiSudu", (LuaCSFunction)get_DafeiSudu, null);
		L.RegVar("DafeiQujianMin", (LuaCSFunction)get_DafeiQujianMin, null);
		L.RegVar("DafeiQujianMax", (LuaCSFunction)get_DafeiQujianMax, null);
		L.RegVar("FanjiStopTime", (LuaCSFunction)get_FanjiStopTime, null);
		L.RegVar("ArmyTupoWugong", (LuaCSFunction)get_ArmyTupoWugong, null);
		L.RegVar("ArmyTupoWufang", (LuaCSFunction)get_ArmyTupoWufang, null);
		L.RegVar("ArmyTupoFafang", (LuaCSFunction)get_ArmyTupoFafang, null);
		L.RegVar("ArmyTupoHP", (LuaCSFunction)get_ArmyTupoHP, null);
		L.RegVar("DuizhuangXishu", (LuaCSFunction)get_DuizhuangXishu, null);
		L.RegVar("DuizhuangMaxNo", (LuaCSFunction)get_DuizhuangMaxNo, null);
		L.RegVar("HeroToHeroDis", (LuaCSFunction)get_HeroToHeroDis, null);
		L.RegVar("MengjiangTonghang", (LuaCSFunction)get_MengjiangTonghang, null);
		L.RegVar("YongjiangTonghang", (LuaCSFunction)get_YongjiangTonghang, null);
		L.RegVar("GongjiangTonghang", (LuaCSFunction)get_GongjiangTonghang, null);
		L.RegVar("HeroWaitTime", (LuaCSFunction)get_HeroWaitTime, null);
		L.RegVar("ArmyWaitTime", (LuaCSFunction)get_ArmyWaitTime, null);
		L.RegVar("OtherArmyWaitTime", (LuaCSFunction)get_OtherArmyWaitTime, null);
		L.RegVar("ZhanqianCameraStop", (LuaCSFunction)get_ZhanqianCameraStop, null);
		L.RegVar("ShoudongBianliangYanchi", (LuaCSFunction)get_ShoudongBianliangYanchi, null);
		L.RegVar("ZhanqianRoleAudioFx", (LuaCSFunction)get_ZhanqianRoleAudioFx, null);
		L.RegVar("ZhanqianAllAudioFx", (LuaCSFunction)get_ZhanqianAllAudioFx, null);
		L.RegVar("ZhanhouAudioFx", (LuaCSFunction)get_ZhanhouAudioFx, null);
		L.RegVar("ZhanhouAudioFxMid", (LuaCSFunction)get_ZhanhouAudioFxMid, null);
		L.RegVar("ZhanhouAudioFxMin", (LuaCSFunction)get_ZhanhouAudioFxMin, null);
		L.RegVar("JiesanYanchi", (LuaCSFunction)get_JiesanYanchi, null);
		L.RegVar("JiesanJvli", (LuaCSFunction)get_JiesanJvli, null);
		L.RegVar("Cjingshen", (LuaCSFunction)get_Cjingshen, null);
		L.RegVar("MaxLv", (LuaCSFunction)get_MaxLv, null);
		// From ZhanqianRoleAudioFxObj through ShadiAudioFxObj, each entry has a setter as well, so
		// Lua scripts can assign these members on an instance.
		L.RegVar("ZhanqianRoleAudioFxObj", (LuaCSFunction)get_ZhanqianRoleAudioFxObj, (LuaCSFunction)set_ZhanqianRoleAudioFxObj);
		L.RegVar("ZhanqianAllAudioFxObj", (LuaCSFunction)get_ZhanqianAllAudioFxObj, (LuaCSFunction)set_ZhanqianAllAudioFxObj);
		L.RegVar("ZhanhouAudioFxObj", (LuaCSFunction)get_ZhanhouAudioFxObj, (LuaCSFunction)set_ZhanhouAudioFxObj);
		L.RegVar("ZhanhouAudioFxMidObj", (LuaCSFunction)get_ZhanhouAudioFxMidObj, (LuaCSFunction)set_ZhanhouAudioFxMidObj);
		L.RegVar("ZhanhouAudioFxMinObj", (LuaCSFunction)get_ZhanhouAudioFxMinObj, (LuaCSFunction)set_ZhanhouAudioFxMinObj);
		L.RegVar("LianzhanNO", (LuaCSFunction)get_LianzhanNO, (LuaCSFunction)set_LianzhanNO);
		L.RegVar("LianzhanAudioFxObj", (LuaCSFunction)get_LianzhanAudioFxObj, (LuaCSFunction)set_LianzhanAudioFxObj);
		L.RegVar("LianzhanAudioFx", (LuaCSFunction)get_LianzhanAudioFx, (LuaCSFunction)set_LianzhanAudioFx);
		L.RegVar("ShadiAudioFx", (LuaCSFunction)get_ShadiAudioFx, (LuaCSFunction)set_ShadiAudioFx);
		L.RegVar("Zhandoulixianshi", (LuaCSFunction)get_Zhandoulixianshi, (LuaCSFunction)set_Zhandoulixianshi);
		L.RegVar("ShadiAudioFxObj", (LuaCSFunction)get_ShadiAudioFxObj, (LuaCSFunction)set_ShadiAudioFxObj);
		// BattleTime and BattleTimeXianshi go back to getter-only registration.
		L.RegVar("BattleTime", (LuaCSFunction)get_BattleTime, null);
		L.RegVar("BattleTimeXianshi", (LuaCSFunction)get_BattleTimeXianshi, null);
		// EndClass closes the table opened by BeginClass, so any new RegFunction or RegVar must be
		// placed above this call to become part of the class.
		L.EndClass();
	}

	/// <summary>
	/// Backs SData_FightKeyValue.New. lua_gettop returns how many values Lua passed. Only the
	/// zero-argument call builds an object, so New() succeeds while New(1) raises the "invalid
	/// arguments" error.
	/// </summary>
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	private static int _CreateSData_FightKeyValue(IntPtr L)
	{
		try
		{
			int num = LuaDLL.lua_gettop(L);
			if (num == 0)
			{
				// The object comes from the plain constructor and not from any shared instance.
				// Pushing it leaves one value on the stack, which matches the return of 1.
				SData_FightKeyValue o = new SData_FightKeyValue();
				ToLua.PushObject(L, o);
				return 1;
			}
			// luaL_throw raises the Lua error, and its return value is passed back only because
			// the callback signature needs an int.
			return LuaDLL.luaL_throw(L, "invalid arguments to ctor method: SData_FightKeyValue.New");
		}
		catch (Exception e)
		{
			// An exception thrown by the constructor itself lands here and is raised on the Lua
			// side as an error.
			return LuaDLL.toluaL_exception(L, e);
		}
	}

	/// <summary>
	/// Lua calls this as obj:AvatarMB2HitTime(name, index). The colon call places the receiver in
	/// slot 1, which is why three arguments are counted and not two.
	/// </summary>
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	private static int AvatarMB2HitTime(IntPtr L)
	{
		try
		{
			// CheckArgsCount raises a Lua error whenever the count differs, so extra trailing
			// arguments are rejected rather than ignored.
			ToLua.CheckArgsCount(L, 3);
			// CheckObject<T> checks that slot 1 holds an SData_FightKeyValue before the cast, so a
			// dot call that leaves the receiver out fails here.
			SData_FightKeyValue sData_FightKeyValue = (SData_FightKeyValue)ToLua.CheckObject<SData_FightKeyValue>(L, 1);
			string name = ToLua.CheckString(L, 2);
			// Lua numbers arrive as double, and the int cast truncates toward zero: 2.9 becomes 2
			// and -1.5 becomes -1 before AvatarMB2HitTime sees them.
			int index = (int)LuaDLL.luaL_checknumber(L, 3);
			float d = sData_FightKeyValue.AvatarMB2HitTime(name, index);
			// Widening the float result to double is exact, and that double becomes the single
			// return value.
			LuaDLL.lua_pushnumber(L, (double)d);
			return 1;
		}
		catch (Exception e)
		{
			return LuaDLL.toluaL_exception(L, e);
		}
	}

	/// <summary>
	/// Lua calls this as obj:GetHeroTonghangByType(heroType), giving two stack slots with the
	/// receiver included.
	/// </summary>
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	private static int GetHeroTonghangByType(IntPtr L)
	{
		try
		{
			ToLua.CheckArgsCount(L, 2);
			SData_FightKeyValue sData_FightKeyValue = (SData_FightKeyValue)ToLua.CheckObject<SData_FightKeyValue>(L, 1);
			// The non-generic CheckObject tests slot 2 against HeroType, and the cast then unboxes
			// the value into the enum.
			HeroType type = (HeroType)ToLua.CheckObject(L, 2, typeof(HeroType));
			float d = sData_FightKeyValue.GetHeroTonghangByType(type);
			// The float result is widened to double and pushed as the only return value.
			LuaDLL.lua_pushnumber(L, (double)d);
			return 1;
		}
		catch (Exception e)
		{
			return LuaDLL.toluaL_exception(L, e);
		}
	}

	/// <summary>
	/// Same shape as GetHeroTonghangByType, except that slot 2 must hold a SoldierType and the
	/// lookup goes to GetArmyTonghangByType.
	/// </summary>
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	private static int GetArmyTonghangByType(IntPtr L)
	{
		try
		{
			ToLua.CheckArgsCount(L, 2);
			SData_FightKeyValue sData_FightKeyValue = (SData_FightKeyValue)ToLua.CheckObject<SData_FightKeyValue>(L, 1);
			// The argument is tested against SoldierType, so a HeroType value passed here fails
			// the check instead of being reinterpreted.
			SoldierType type = (SoldierType)ToLua.CheckObject(L, 2, typeof(SoldierType));
			float d = sData_FightKeyValue.GetArmyTonghangByType(type);
			LuaDLL.lua_pushnumber(L, (double)d);
			return 1;
		}
		catch (Exception e)
		{
			return LuaDLL.toluaL_exception(L, e);
		}
	}

	/// <summary>
	/// BuildLinks takes only the receiver and returns nothing to Lua, so CheckArgsCount(L, 1)
	/// rejects any extra argument.
	/// </summary>
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	private static int BuildLinks(IntPtr L)
	{
		// The result is held in a local and returned after the try/catch, which has the same
		// effect as returning from inside each branch.
		int result;
		try
		{
			ToLua.CheckArgsCount(L, 1);
			SData_FightKeyValue sData_FightKeyValue = (SData_FightKeyValue)ToLua.CheckObject<SData_FightKeyValue>(L, 1);
			sData_FightKeyValue.BuildLinks();
			// Zero means no values were pushed, so obj:BuildLinks() yields nothing in Lua.
			result = 0;
		}
		catch (Exception e)
		{
			result = LuaDLL.toluaL_exception(L, e);
		}
		return result;
	}

	/// <summary>
	/// getMd5Str returns a StringBuilder, and PushSealed pushes that object itself. Lua therefore
	/// receives a C# StringBuilder userdata, not a Lua string, and must convert it if it needs
	/// plain text.
	/// </summary>
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	private static int getMd5Str(IntPtr L)
	{
		try
		{
			ToLua.CheckArgsCount(L, 1);
			SData_FightKeyValue sData_FightKeyValue = (SData_FightKeyValue)ToLua.CheckObject<SData_FightKeyValue>(L, 1);
			StringBuilder stringBuilder = sData_FightKeyValue.getMd5Str();
			ToLua.PushSealed(L, stringBuilder);
			return 1;
		}
		catch (Exception e)
		{
			return LuaDLL.toluaL_exception(L, e);
		}
	}

	/// <summary>
	/// Every get_ callback below follows this pattern. obj starts as null outside the try so the
	/// catch can still read it, and ToObject reads slot 1 without a type check. When the receiver
	/// is nil, the member access throws and toluaL_exception gets a null obj, so it reports the
	/// "attempt to index ... on a nil value" text passed here.
	/// </summary>
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	private static int get_HeroLianzhanNo(IntPtr L)
	{
		object obj = null;
		try
		{
			obj = ToLua.ToObject(L, 1);
			// A receiver of the wrong type fails at this cast with InvalidCastException. Because
			// obj is then non-null, the Lua error carries that exception's own message rather than
			// the nil-index text.
			SData_FightKeyValue sData_FightKeyValue = (SData_FightKeyValue)obj;
			// The property passes through an int cast before being widened to double, so any
			// fractional part its type could hold is dropped and Lua sees a whole number.
			int i = (int)sData_FightKeyValue.HeroLianzhanNo;
			LuaDLL.lua_pushnumber(L, (double)i);
			return 1;
		}
		catch (Exception e)
		{
			return LuaDLL.toluaL_exception(L, e, obj, "attempt to index HeroLianzhanNo on a nil value");
		}
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	private static int get_LianzhanTime(IntPtr L)
	{
		object obj = null;
		try
		{
			obj = ToLua.ToObject(L, 1);
			SData_FightKeyValue sData_FightKeyValue = (SData_FightKeyValue)obj;
			// Widening float to double keeps the float's exact binary value, so a stored 0.1f
			// shows up in Lua as about 0.10000000149 rather than 0.1.
			float j = sData_FightKeyValue.LianzhanTime;
			LuaDLL.lua_pushnumber(L, (double)j);
			return 1;
		}
		catch (Exception e)
		{
			return LuaDLL.toluaL_exception(L, e, obj, "attempt to index LianzhanTime on a nil value");
		}
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	private static int get_BloodSpan(IntPtr L)
	{
		object obj = null;
		try
		{
			obj = ToLua.ToObject(L, 1);
			SData_FightKeyValue sData_FightKeyValue = (SData_FightKeyValue)obj;
			// BloodSpan is a float, pushed as a Lua number without any clamping or rounding.
			float j = sData_FightKeyValue.BloodSpan;
			LuaDLL.lua_pushnumber(L, (double)j);
			return 1;
		}
		catch (Exception e)
		{
			return LuaDLL.toluaL_exception(L, e, obj, "attempt to index BloodSpan on a nil value");
		}
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	private static int get_Cnu(IntPtr L)
	{
		object obj = null;
		try
		{
			obj = ToLua.ToObject(L, 1);
			SData_FightKeyValue sData_FightKeyValue = (SData_FightKeyValue)obj;
			// Cnu is a float and is widened to double exactly like LianzhanTime.
			float j = sData_FightKeyValue.Cnu;
			LuaDLL.lua_pushnumber(L, (double)j);
			return 1;
		}
		catch (Exception e)
		{
			return LuaDLL.toluaL_exception(L, e, obj, "attempt to index Cnu on a nil value");
		}
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	private static int get_Nnu(IntPtr L)
	{
		object obj = null;
		try
		{
			obj = ToLua.ToObject(L, 1);
			SData_FightKeyValue sData_FightKeyValue = (SData_FightKeyValue)obj;
			// Nnu is a short. Every short from -32768 to 32767 is exact in a double, so Lua gets
			// the same integer.
			short j = sData_FightKeyValue.Nnu;
			LuaDLL.lua_pushnumber(L, (double)j);
			return 1;
		}
		catch (Exception e)
		{
			return LuaDLL.toluaL_exception(L, e, obj, "attempt to index Nnu on a nil value");
		}
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	private static int get_NengliangMax(IntPtr L)
	{
		object obj = null;
		try
		{
			obj = ToLua.ToObject(L, 1);
			SData_FightKeyValue sData_FightKeyValue = (SData_FightKeyValue)obj;
			// NengliangMax is a short and goes through the same exact short-to-double push as Nnu.
			short j = sData_FightKeyValue.NengliangMax;
			LuaDLL.lua_pushnumber(L, (double)j);
			return 1;
		}
		catch (Exception e)
		{
			return LuaDLL.toluaL_exception(L, e, obj, "attempt to index NengliangMax on a nil value");
		}
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	private static int get_CTili(IntPtr L)
	{
		object obj = null;
		try
		{
			obj = ToLua.ToObject(L, 1);
			SData_FightKeyValue sData_FightKeyValue = (SData_FightKeyValue)obj;
			// CTili is a float and is pushed unchanged apart from the widening to double.
			float j = sData_FightKeyValue.CTili;
			LuaDLL.lua_pushnumber(L, (double)j);
			return 1;
		}
		catch (Exception e)
		{
			return LuaDLL.toluaL_exception(L, e, obj, "attempt to index CTili on a nil value");
		}
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	private static int get_ArmyToArmyDis(IntPtr L)
	{
		object obj = null;
		try
		{
			obj = ToLua.ToObject(L, 1);
			SData_FightKeyValue sData_FightKeyValue = (SData_FightKeyValue)obj;
			// ArmyToArmyDis is a float. HeroToHeroDis further down is a separate float with its
			// own getter.
			float j = sData_FightKeyValue.ArmyToArmyDis;
			LuaDLL.lua_pushnumber(L, (double)j);
			return 1;
		}
		catch (Exception e)
		{
			return LuaDLL.toluaL_exception(L, e, obj, "attempt to index ArmyToArmyDis on a nil value");
		}
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	private static int get_DaobingTonghang(IntPtr L)
	{
		object obj = null;
		try
		{
			obj = ToLua.ToObject(L, 1);
			SData_FightKeyValue sData_FightKeyValue = (SData_FightKeyValue)obj;
			// DaobingTonghang is one of four float getters in a row: Daobing, Qiangbing, Qibing
			// and Gongbing.
			float j = sData_FightKeyValue.DaobingTonghang;
			LuaDLL.lua_pushnumber(L, (double)j);
			return 1;
		}
		catch (Exception e)
		{
			return LuaDLL.toluaL_exception(L, e, obj, "attempt to index DaobingTonghang on a nil value");
		}
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	private static int get_QiangbingTonghang(IntPtr L)
	{
		object obj = null;
		try
		{
			obj = ToLua.ToObject(L, 1);
			SData_FightKeyValue sData_FightKeyValue = (SData_FightKeyValue)obj;
			// QiangbingTonghang is a float, pushed like DaobingTonghang.
			float j = sData_FightKeyValue.QiangbingTonghang;
			LuaDLL.lua_pushnumber(L, (double)j);
			return 1;
		}
		catch (Exception e)
		{
			return LuaDLL.toluaL_exception(L, e, obj, "attempt to index QiangbingTonghang on a nil value");
		}
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	private static int get_QibingTonghang(IntPtr L)
	{
		object obj = null;
		try
		{
			obj = ToLua.ToObject(L, 1);
			SData_FightKeyValue sData_FightKeyValue = (SData_FightKeyValue)obj;
			// QibingTonghang is a float, pushed like DaobingTonghang.
			float j = sData_FightKeyValue.QibingTonghang;
			LuaDLL.lua_pushnumber(L, (double)j);
			return 1;
		}
		catch (Exception e)
		{
			return LuaDLL.toluaL_exception(L, e, obj, "attempt to index QibingTonghang on a nil value");
		}
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	private static int get_GongbingTonghang(IntPtr L)
	{
		object obj = null;
		try
		{
			obj = ToLua.ToObject(L, 1);
			SData_FightKeyValue sData_FightKeyValue = (SData_FightKeyValue)obj;
			// GongbingTonghang is a float. GetArmyTonghangByType above is the method form that
			// takes a SoldierType instead of a fixed name.
			float j = sData_FightKeyValue.GongbingTonghang;
			LuaDLL.lua_pushnumber(L, (double)j);
			return 1;
		}
		catch (Exception e)
		{
			return LuaDLL.toluaL_exception(L, e, obj, "attempt to index GongbingTonghang on a nil value");
		}
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	private static int get_KaichangGushengTime(IntPtr L)
	{
		object obj = null;
		try
		{
			obj = ToLua.ToObject(L, 1);
			SData_FightKeyValue sData_FightKeyValue = (SData_FightKeyValue)obj;
			// KaichangGushengTime is a float and is widened to double before the push.
			float j = sData_FightKeyValue.KaichangGushengTime;
			LuaDLL.lua_pushnumber(L, (double)j);
			return 1;
		}
		catch (Exception e)
		{
			return LuaDLL.toluaL_exception(L, e, obj, "attempt to index KaichangGushengTime on a nil value");
		}
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	private static int get_LianzhanNengliangGrowID(IntPtr L)
	{
		object obj = null;
		try
		{
			obj = ToLua.ToObject(L, 1);
			SData_FightKeyValue sData_FightKeyValue = (SData_FightKeyValue)obj;
			// LianzhanNengliangGrowID is a short, yet it is pushed as a double like the other
			// short values, so Lua sees a plain number.
			short j = sData_FightKeyValue.LianzhanNengliangGrowID;
			LuaDLL.lua_pushnumber(L, (double)j);
			return 1;
		}
		catch (Exception e)
		{
			return LuaDLL.toluaL_exception(L, e, obj, "attempt to index LianzhanNengliangGrowID on a nil value");
		}
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	private static int get_TimeNengliang(IntPtr L)
	{
		object obj = null;
		try
		{
			obj = ToLua.ToObject(L, 1);
			SData_FightKeyValue sData_FightKeyValue = (SData_FightKeyValue)obj;
			// TimeNengliang is a short, pushed exactly as a double.
			short j = sData_FightKeyValue.TimeNengliang;
			LuaDLL.lua_pushnumber(L, (double)j);
			return 1;
		}
		catch (Exception e)
		{
			return LuaDLL.toluaL_exception(L, e, obj, "attempt to index TimeNengliang on a nil value");
		}
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	private static int get_ArmyNoMin(IntPtr L)
	{
		object obj = null;
		try
		{
			obj = ToLua.ToObject(L, 1);
			SData_FightKeyValue sData_FightKeyValue = (SData_FightKeyValue)obj;
			// ArmyNoMin is a short. It and ArmyNoMax are read independently, and this wrapper
			// never compares them.
			short j = sData_FightKeyValue.ArmyNoMin;
			LuaDLL.lua_pushnumber(L, (double)j);
			return 1;
		}
		catch (Exception e)
		{
			return LuaDLL.toluaL_exception(L, e, obj, "attempt to index ArmyNoMin on a nil value");
		}
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	private static int get_ArmyNoMax(IntPtr L)
	{
		object obj = null;
		try
		{
			obj = ToLua.ToObject(L, 1);
			SData_FightKeyValue sData_FightKeyValue = (SData_FightKeyValue)obj;
			// ArmyNoMax is a short, pushed exactly as a double.
			short j = sData_FightKeyValue.ArmyNoMax;
			LuaDLL.lua_pushnumber(L, (double)j);
			return 1;
		}
		catch (Exception e)
		{
			return LuaDLL.toluaL_exception(L, e, obj, "attempt to index ArmyNoMax on a nil value");
		}
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	private static int get_CameraSpeed(IntPtr L)
	{
		object obj = null;
		try
		{
			obj = ToLua.ToObject(L, 1);
			SData_FightKeyValue sData_FightKeyValue = (SData_FightKeyValue)obj;
			// CameraSpeed is a short, so it reaches Lua as a whole number even though other speed
			// values here are floats.
			short j = sData_FightKeyValue.CameraSpeed;
			LuaDLL.lua_pushnumber(L, (double)j);
			return 1;
		}
		catch (Exception e)
		{
			return LuaDLL.toluaL_exception(L, e, obj, "attempt to index CameraSpeed on a nil value");
		}
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	private static int get_LeidaSuofangTime(IntPtr L)
	{
		object obj = null;
		try
		{
			obj = ToLua.ToObject(L, 1);
			SData_FightKeyValue sData_FightKeyValue = (SData_FightKeyValue)obj;
			// LeidaSuofangTime is a float and is widened before the push.
			float j = sData_FightKeyValue.LeidaSuofangTime;
			LuaDLL.lua_pushnumber(L, (double)j);
			return 1;
		}
		catch (Exception e)
		{
			return LuaDLL.toluaL_exception(L, e, obj, "attempt to index LeidaSuofangTime on a nil value");
		}
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	private static int get_LeidaSuofangJuli(IntPtr L)
	{
		object obj = null;
		try
		{
			obj = ToLua.ToObject(L, 1);
			SData_FightKeyValue sData_FightKeyValue = (SData_FightKeyValue)obj;
			// LeidaSuofangJuli is an int and goes through lua_pushinteger after widening to long,
			// which holds every int exactly, unlike the short getters that use lua_pushnumber.
			int j = sData_FightKeyValue.LeidaSuofangJuli;
			LuaDLL.lua_pushinteger(L, (long)j);
			return 1;
		}
		catch (Exception e)
		{
			return LuaDLL.toluaL_exception(L, e, obj, "attempt to index LeidaSuofangJuli on a nil value");
		}
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	private static int get_ChetuiTime(IntPtr L)
	{
		object obj = null;
		try
		{
			obj = ToLua.ToObject(L, 1);
			SData_FightKeyValue sData_FightKeyValue = (SData_FightKeyValue)obj;
			// ChetuiTime is a float, pushed as a Lua number.
			float j = sData_FightKeyValue.ChetuiTime;
			LuaDLL.lua_pushnumber(L, (double)j);
			return 1;
		}
		catch (Exception e)
		{
			return LuaDLL.toluaL_exception(L, e, obj, "attempt to index ChetuiTime on a nil value");
		}
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	private static int get_MaxNengliangHuifu(IntPtr L)
	{
		object obj = null;
		try
		{
			obj = ToLua.ToObject(L, 1);
			SData_FightKeyValue sData_FightKeyValue = (SData_FightKeyValue)obj;
			// MaxNengliangHuifu is a short, pushed exactly as a double.
			short j = sData_FightKeyValue.MaxNengliangHuifu;
			LuaDLL.lua_pushnumber(L, (double)j);
			return 1;
		}
		catch (Exception e)
		{
			return LuaDLL.toluaL_exception(L, e, obj, "attempt to index MaxNengliangHuifu on a nil value");
		}
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	private static int get_BattleSpeed(IntPtr L)
	{
		object obj = null;
		try
		{
			obj = ToLua.ToObject(L, 1);
			SData_FightKeyValue sData_FightKeyValue = (SData_FightKeyValue)obj;
			// BattleSpeed is a float. A value such as 1.5f is exact in binary and arrives in Lua
			// as exactly 1.5.
			float j = sData_FightKeyValue.BattleSpeed;
			LuaDLL.lua_pushnumber(L, (double)j);
			return 1;
		}
		catch (Exception e)
		{
			return LuaDLL.toluaL_exception(L, e, obj, "attempt to index BattleSpeed on a nil value");
		}
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	private static int get_HeroToHeroNengliang(IntPtr L)
	{
		object obj = null;
		try
		{
			obj = ToLua.ToObject(L, 1);
			SData_FightKeyValue sData_FightKeyValue = (SData_FightKeyValue)obj;
			// HeroToHeroNengliang opens four short getters, one for each pairing of Hero and Army,
			// each pushed as a double.
			short j = sData_FightKeyValue.HeroToHeroNengliang;
			LuaDLL.lua_pushnumber(L, (double)j);
			return 1;
		}
		catch (Exception e)
		{
			return LuaDLL.toluaL_exception(L, e, obj, "attempt to index HeroToHeroNengliang on a nil value");
		}
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	private static int get_HeroToArmyNengliang(IntPtr L)
	{
		object obj = null;
		try
		{
			obj = ToLua.ToObject(L, 1);
			SData_FightKeyValue sData_FightKeyValue = (SData_FightKeyValue)obj;
			// HeroToArmyNengliang is a short, pushed exactly as a double.
			short j = sData_FightKeyValue.HeroToArmyNengliang;
			LuaDLL.lua_pushnumber(L, (double)j);
			return 1;
		}
		catch (Exception e)
		{
			return LuaDLL.toluaL_exception(L, e, obj, "attempt to index HeroToArmyNengliang on a nil value");
		}
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	private static int get_ArmyToHeroNengliang(IntPtr L)
	{
		object obj = null;
		try
		{
			obj = ToLua.ToObject(L, 1);
			SData_FightKeyValue sData_FightKeyValue = (SData_FightKeyValue)obj;
			// ArmyToHeroNengliang is a short, pushed exactly as a double.
			short j = sData_FightKeyValue.ArmyToHeroNengliang;
			LuaDLL.lua_pushnumber(L, (double)j);
			return 1;
		}
		catch (Exception e)
		{
			return LuaDLL.toluaL_exception(L, e, obj, "attempt to index ArmyToHeroNengliang on a nil value");
		}
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	private static int get_ArmyToArmyNengliang(IntPtr L)
	{
		object obj = null;
		try
		{
			obj = ToLua.ToObject(L, 1);
			SData_FightKeyValue sData_FightKeyValue = (SData_FightKeyValue)obj;
			// ArmyToArmyNengliang is a short, pushed exactly as a double.
			short j = sData_FightKeyValue.ArmyToArmyNengliang;
			LuaDLL.lua_pushnumber(L, (double)j);
			return 1;
		}
		catch (Exception e)
		{
			return LuaDLL.toluaL_exception(L, e, obj, "attempt to index ArmyToArmyNengliang on a nil value");
		}
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	private static int get_HpLostNengliang(IntPtr L)
	{
		object obj = null;
		try
		{
			obj = ToLua.ToObject(L, 1);
			SData_FightKeyValue sData_FightKeyValue = (SData_FightKeyValue)obj;
			// HpLostNengliang is a float, unlike the short Nengliang values around it, so it can
			// carry a fractional part into Lua.
			float j = sData_FightKeyValue.HpLostNengliang;
			LuaDLL.lua_pushnumber(L, (double)j);
			return 1;
		}
		catch (Exception e)
		{
			return LuaDLL.toluaL_exception(L, e, obj, "attempt to index HpLostNengliang on a nil value");
		}
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	private static int get_LianzhanNumNengliang(IntPtr L)
	{
		object obj = null;
		try
		{
			obj = ToLua.ToObject(L, 1);
			SData_FightKeyValue sData_FightKeyValue = (SData_FightKeyValue)obj;
			// LianzhanNumNengliang is a short, pushed exactly as a double.
			short j = sData_FightKeyValue.LianzhanNumNengliang;
			LuaDLL.lua_pushnumber(L, (double)j);
			return 1;
		}
		catch (Exception e)
		{
			return LuaDLL.toluaL_exception(L, e, obj, "attempt to index LianzhanNumNengliang on a nil value");
		}
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	private static int get_LianzhanNengliang(IntPtr L)
	{
		object obj = null;
		try
		{
			obj = ToLua.ToObject(L, 1);
			SData_FightKeyValue sData_FightKeyValue = (SData_FightKeyValue)obj;
			// LianzhanNengliang is a short, pushed exactly as a double.
			short j = sData_FightKeyValue.LianzhanNengliang;
			LuaDLL.lua_pushnumber(L, (double)j);
			return 1;
		}
		catch (Exception e)
		{
			return LuaDLL.toluaL_exception(L, e, obj, "attempt to index LianzhanNengliang on a nil value");
		}
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	private static int get_DafeiAPercentage(IntPtr L)
	{
		object obj = null;
		try
		{
			obj = ToLua.ToObject(L, 1);
			SData_FightKeyValue sData_FightKeyValue = (SData_FightKeyValue)obj;
			// DafeiAPercentage is a float. This wrapper does no scaling, so Lua gets the stored
			// value unchanged.
			float j = sData_FightKeyValue.DafeiAPercentage;
			LuaDLL.lua_pushnumber(L, (double)j);
			return 1;
		}
		catch (Exception e)
		{
			return LuaDLL.toluaL_exception(L, e, obj, "attempt to index DafeiAPercentage on a nil value");
		}
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	private static int get_DafeiBPercentage(IntPtr L)
	{
		object obj = null;
		try
		{
			obj = ToLua.ToObject(L, 1);
			SData_FightKeyValue sData_FightKeyValue = (SData_FightKeyValue)obj;
			// DafeiBPercentage is a float, pushed without scaling like DafeiAPercentage.
			float j = sData_FightKeyValue.DafeiBPercentage;
			LuaDLL.lua_pushnumber(L, (double)j);
			return 1;
		}
		catch (Exception e)
		{
			return LuaDLL.toluaL_exception(L, e, obj, "attempt to index DafeiBPercentage on a nil value");
		}
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	private static int get_DafeiGaodu(IntPtr L)
	{
		object obj = null;
		try
		{
			obj = ToLua.ToObject(L, 1);
			SData_FightKeyValue sData_FightKeyValue = (SData_FightKeyValue)obj;
			// DafeiGaodu is a float, widened to double.
			float j = sData_FightKeyValue.DafeiGaodu;
			LuaDLL.lua_pushnumber(L, (double)j);
			return 1;
		}
		catch (Exception e)
		{
			return LuaDLL.toluaL_exception(L, e, obj, "attempt to index DafeiGaodu on a nil value");
		}
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	private static int get_DafeiYuandu(IntPtr L)
	{
		object obj = null;
		try
		{
			obj = ToLua.ToObject(L, 1);
			SData_FightKeyValue sData_FightKeyValue = (SData_FightKeyValue)obj;
			// DafeiYuandu is a float, widened to double.
			float j = sData_FightKeyValue.DafeiYuandu;
			LuaDLL.lua_pushnumber(L, (double)j);
			return 1;
		}
		catch (Exception e)
		{
			return LuaDLL.toluaL_exception(L, e, obj, "attempt to index DafeiYuandu on a nil value");
		}
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	private static int get_DafeiSudu(IntPtr L)
	{
		object obj = null;
		try
		{
			obj = ToLua.ToObject(L, 1);
			SData_FightKeyValue sData_FightKeyValue = (SData_FightKeyValue)obj;
			// DafeiSudu is a float, widened to double.
			float j = sData_FightKeyValue.DafeiSudu;
			LuaDLL.lua_pushnumber(L, (double)j);
			return 1;
		}
		catch (Exception e)
		{
			return LuaDLL.toluaL_exception(L, e, obj, "attempt to index DafeiSudu on a nil value");
		}
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	private static int get_DafeiQujianMin(IntPtr L)
	{
		object obj = null;
		try
		{
			obj = ToLua.ToObject(L, 1);
			SData_FightKeyValue sData_FightKeyValue = (SData_FightKeyValue)obj;
			// DafeiQujianMin is an int array, and ToLua.Push's array overload delivers it as one
			// array value rather than as a number.
			int[] dafeiQujianMin = sData_FightKeyValue.DafeiQujianMin;
			ToLua.Push(L, dafeiQujianMin);
			return 1;
		}
		catch (Exception e)
		{
			return LuaDLL.toluaL_exception(L, e, obj, "attempt to index DafeiQujianMin on a nil value");
		}
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	private static int get_DafeiQujianMax(IntPtr L)
	{
		object obj = null;
		try
		{
			obj = ToLua.ToObject(L, 1);
			SData_FightKeyValue sData_FightKeyValue = (SData_FightKeyValue)obj;
			// DafeiQujianMax is an int array, pushed through the same array overload as
			// DafeiQujianMin. Nothing here checks that the two arrays match in length.
			int[] dafeiQujianMax = sData_FightKeyValue.DafeiQujianMax;
			ToLua.Push(L, dafeiQujianMax);
			return 1;
		}
		catch (Exception e)
		{
			return LuaDLL.toluaL_exception(L, e, obj, "attempt to index DafeiQujianMax on a nil value");
		}
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	private static int get_FanjiStopTime(IntPtr L)
	{
		object obj = null;
		try
		{
			obj = ToLua.ToObject(L, 1);
			SData_FightKeyValue sData_FightKeyValue = (SData_FightKeyValue)obj;
			// FanjiStopTime is a float, widened to double.
			float j = sData_FightKeyValue.FanjiStopTime;
			LuaDLL.lua_pushnumber(L, (double)j);
			return 1;
		}
		catch (Exception e)
		{
			return LuaDLL.toluaL_exception(L, e, obj, "attempt to index FanjiStopTime on a nil value");
		}
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	private static int get_ArmyTupoWugong(IntPtr L)
	{
		object obj = null;
		try
		{
			obj = ToLua.ToObject(L, 1);
			SData_FightKeyValue sData_FightKeyValue = (SData_FightKeyValue)obj;
			// ArmyTupoWugong opens four int getters, and each uses lua_pushinteger with a long,
			// which holds any int exactly.
			int j = sData_FightKeyValue.ArmyTupoWugong;
			LuaDLL.lua_pushinteger(L, (long)j);
			return 1;
		}
		catch (Exception e)
		{
			return LuaDLL.toluaL_exception(L, e, obj, "attempt to index ArmyTupoWugong on a nil value");
		}
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	private static int get_ArmyTupoWufang(IntPtr L)
	{
		object obj = null;
		try
		{
			obj = ToLua.ToObject(L, 1);
			SData_FightKeyValue sData_FightKeyValue = (SData_FightKeyValue)obj;
			// ArmyTupoWufang is an int, pushed as an integer.
			int j = sData_FightKeyValue.ArmyTupoWufang;
			LuaDLL.lua_pushinteger(L, (long)j);
			return 1;
		}
		catch (Exception e)
		{
			return LuaDLL.toluaL_exception(L, e, obj, "attempt to index ArmyTupoWufang on a nil value");
		}
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	private static int get_ArmyTupoFafang(IntPtr L)
	{
		object obj = null;
		try
		{
			obj = ToLua.ToObject(L, 1);
			SData_FightKeyValue sData_FightKeyValue = (SData_FightKeyValue)obj;
			// ArmyTupoFafang is an int, pushed as an integer.
			int j = sData_FightKeyValue.ArmyTupoFafang;
			LuaDLL.lua_pushinteger(L, (long)j);
			return 1;
		}
		catch (Exception e)
		{
			return LuaDLL.toluaL_exception(L, e, obj, "attempt to index ArmyTupoFafang on a nil value");
		}
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	private static int get_ArmyTupoHP(IntPtr L)
	{
		object obj = null;
		try
		{
			obj = ToLua.ToObject(L, 1);
			SData_FightKeyValue sData_FightKeyValue = (SData_FightKeyValue)obj;
			// ArmyTupoHP is an int, pushed as an integer.
			int j = sData_FightKeyValue.ArmyTupoHP;
			LuaDLL.lua_pushinteger(L, (long)j);
			return 1;
		}
		catch (Exception e)
		{
			return LuaDLL.toluaL_exception(L, e, obj, "attempt to index ArmyTupoHP on a nil value");
		}
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	private static int get_DuizhuangXishu(IntPtr L)
	{
		object obj = null;
		try
		{
			obj = ToLua.ToObject(L, 1);
			SData_FightKeyValue sData_FightKeyValue = (SData_FightKeyValue)obj;
			// DuizhuangXishu is a float, widened to double.
			float j = sData_FightKeyValue.DuizhuangXishu;
			LuaDLL.lua_pushnumber(L, (double)j);
			return 1;
		}
		catch (Exception e)
		{
			return LuaDLL.toluaL_exception(L, e, obj, "attempt to index DuizhuangXishu on a nil value");
		}
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	private static int get_DuizhuangMaxNo(IntPtr L)
	{
		object obj = null;
		try
		{
			obj = ToLua.ToObject(L, 1);
			SData_FightKeyValue sData_FightKeyValue = (SData_FightKeyValue)obj;
			// DuizhuangMaxNo is a short, pushed exactly as a double.
			short j = sData_FightKeyValue.DuizhuangMaxNo;
			LuaDLL.lua_pushnumber(L, (double)j);
			return 1;
		}
		catch (Exception e)
		{
			return LuaDLL.toluaL_exception(L, e, obj, "attempt to index DuizhuangMaxNo on a nil value");
		}
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	private static int get_HeroToHeroDis(IntPtr L)
	{
		object obj = null;
		try
		{
			obj = ToLua.ToObject(L, 1);
			SData_FightKeyValue sData_FightKeyValue = (SData_FightKeyValue)obj;
			// HeroToHeroDis is a float, widened to double.
			float j = sData_FightKeyValue.HeroToHeroDis;
			LuaDLL.lua_pushnumber(L, (double)j);
			return 1;
		}
		catch (Exception e)
		{
			return LuaDLL.toluaL_exception(L, e, obj, "attempt to index HeroToHeroDis on a nil value");
		}
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	private static int get_MengjiangTonghang(IntPtr L)
	{
		object obj = null;
		try
		{
			obj = ToLua.ToObject(L, 1);
			SData_FightKeyValue sData_FightKeyValue = (SData_FightKeyValue)obj;
			// MengjiangTonghang opens three float getters. GetHeroTonghangByType above is the
			// method form that takes a HeroType.
			float j = sData_FightKeyValue.MengjiangTonghang;
			LuaDLL.lua_pushnumber(L, (double)j);
			return 1;
		}
		catch (Exception e)
		{
			return LuaDLL.toluaL_exception(L, e, obj, "attempt to index MengjiangTonghang on a nil value");
		}
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	private static int get_YongjiangTonghang(IntPtr L)
	{
		object obj = null;
		try
		{
			obj = ToLua.ToObject(L, 1);
			SData_FightKeyValue sData_FightKeyValue = (SData_FightKeyValue)obj;
			// YongjiangTonghang is a float, widened to double.
			float j = sData_FightKeyValue.YongjiangTonghang;
			LuaDLL.lua_pushnumber(L, (double)j);
			return 1;
		}
		catch (Exception e)
		{
			return LuaDLL.toluaL_exception(L, e, obj, "attempt to index YongjiangTonghang on a nil value");
		}
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	private static int get_GongjiangTonghang(IntPtr L)
	{
		object obj = null;
		try
		{
			obj = ToLua.ToObject(L, 1);
			SData_FightKeyValue sData_FightKeyValue = (SData_FightKeyValue)obj;
			// GongjiangTonghang is a float, widened to double.
			float j = sData_FightKeyValue.GongjiangTonghang;
			LuaDLL.lua_pushnumber(L, (double)j);
			return 1;
		}
		catch (Exception e)
		{
			return LuaDLL.toluaL_exception(L, e, obj, "attempt to index GongjiangTonghang on a nil value");
		}
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	private static int get_HeroWaitTime(IntPtr L)
	{
		object obj = null;
		try
		{
			obj = ToLua.ToObject(L, 1);
			SData_FightKeyValue sData_FightKeyValue = (SData_FightKeyValue)obj;
			// HeroWaitTime is a float. It and the two getters that follow are separate fields,
			// each pushed as its own number.
			float j = sData_FightKeyValue.HeroWaitTime;
			LuaDLL.lua_pushnumber(L, (double)j);
			return 1;
		}
		catch (Exception e)
		{
			return LuaDLL.toluaL_exception(L, e, obj, "attempt to index HeroWaitTime on a nil value");
		}
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	private static int get_ArmyWaitTime(IntPtr L)
	{
		object obj = null;
		try
		{
			obj = ToLua.ToObject(L, 1);
			SData_FightKeyValue sData_FightKeyValue = (SData_FightKeyValue)obj;
			// ArmyWaitTime is a float, widened to double.
			float j = sData_FightKeyValue.ArmyWaitTime;
			LuaDLL.lua_pushnumber(L, (double)j);
			return 1;
		}
		catch (Exception e)
		{
			return LuaDLL.toluaL_exception(L, e, obj, "attempt to index ArmyWaitTime on a nil value");
		}
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	private static int get_OtherArmyWaitTime(IntPtr L)
	{
		object obj = null;
		try
		{
			obj = ToLua.ToObject(L, 1);
			SData_FightKeyValue sData_FightKeyValue = (SData_FightKeyValue)obj;
			// OtherArmyWaitTime is a float, widened to double.
			float j = sData_FightKeyValue.OtherArmyWaitTime;
			LuaDLL.lua_pushnumber(L, (double)j);
			return 1;
		}
		catch (Exception e)
		{
			return LuaDLL.toluaL_exception(L, e, obj, "attempt to index OtherArmyWaitTime on a nil value");
		}
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	private static int get_ZhanqianCameraStop(IntPtr L)
	{
		object obj = null;
		try
		{
			obj = ToLua.ToObject(L, 1);
			SData_FightKeyValue sData_FightKeyValue = (SData_FightKeyValue)obj;
			// ZhanqianCameraStop is a float, widened to double.
			float j = sData_FightKeyValue.ZhanqianCameraStop;
			LuaDLL.lua_pushnumber(L, (double)j);
			return 1;
		}
		catch (Exception e)
		{
			return LuaDLL.toluaL_exception(L, e, obj, "attempt to index ZhanqianCameraStop on a nil value");
		}
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	private static int get_ShoudongBianliangYanchi(IntPtr L)
	{
		object obj = null;
		try
		{
			obj = ToLua.ToObject(L, 1);
			SData_FightKeyValue sData_FightKeyValue = (SData_FightKeyValue)obj;
			// ShoudongBianliangYanchi is a float, widened to double.
			float j = sData_FightKeyValue.ShoudongBianliangYanchi;
			LuaDLL.lua_pushnumber(L, (double)j);
			return 1;
		}
		catch (Exception e)
		{
			return LuaDLL.toluaL_exception(L, e, obj, "attempt to index ShoudongBianliangYanchi on a nil value");
		}
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	private static int get_ZhanqianRoleAudioFx(IntPtr L)
	{
		object obj = null;
		try
		{
			obj = ToLua.ToObject(L, 1);
			SData_FightKeyValue sData_FightKeyValue = (SData_FightKeyValue)obj;
			// ZhanqianRoleAudioFx is an int and stays read-only, while ZhanqianRoleAudioFxObj
			// further down has a setter. This wrapper keeps no link between the two.
			int j = sData_FightKeyValue.ZhanqianRoleAudioFx;
			LuaDLL.lua_pushinteger(L, (long)j);
			return 1;
		}
		catch (Exception e)
		{
			return LuaDLL.toluaL_exception(L, e, obj, "attempt to index ZhanqianRoleAudioFx on a nil value");
		}
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	private static int get_ZhanqianAllAudioFx(IntPtr L)
	{
		object obj = null;
		try
		{
			obj = ToLua.ToObject(L, 1);
			SData_FightKeyValue sData_FightKeyValue = (SData_FightKeyValue)obj;
			// ZhanqianAllAudioFx is an int, pushed as an integer, and its Obj counterpart further
			// down is settable.
			int j = sData_FightKeyValue.ZhanqianAllAudioFx;
			LuaDLL.lua_pushinteger(L, (long)j);
			return 1;
		}
		catch (Exception e)
		{
			return LuaDLL.toluaL_exception(L, e, obj, "attempt to index ZhanqianAllAudioFx on a nil value");
		}
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	private static int get_ZhanhouAudioFx(IntPtr L)
	{
		object obj = null;
		try
		{
			obj = ToLua.ToObject(L, 1);
			SData_FightKeyValue sData_FightKeyValue = (SData_FightKeyValue)obj;
			// ZhanhouAudioFx is an int, pushed as an integer.
			int j = sData_FightKeyValue.ZhanhouAudioFx;
			LuaDLL.lua_pushinteger(L, (long)j);
			return 1;
		}
		catch (Exception e)
		{
			return LuaDLL.toluaL_exception(L, e, obj, "attempt to index ZhanhouAudioFx on a nil value");
		}
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	private static int get_ZhanhouAudioFxMid(IntPtr L)
	{
		object obj = null;
		try
		{
			obj = ToLua.ToObject(L, 1);
			SData_FightKeyValue sData_FightKeyValue = (SData_FightKeyValue)obj;
			// ZhanhouAudioFxMid is an int, pushed as an integer.
			int j = sData_FightKeyValue.ZhanhouAudioFxMid;
			LuaDLL.lua_pushinteger(L, (long)j);
			return 1;
		}
		catch (Exception e)
		{
			return LuaDLL.toluaL_exception(L, e, obj, "attempt to index ZhanhouAudioFxMid on a nil value");
		}
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	private static int get_ZhanhouAudioFxMin(IntPtr L)
	{
		object obj = null;
		try
		{
			obj = ToLua.ToObject(L, 1);
			SData_FightKeyValue sData_FightKeyValue = (SData_FightKeyValue)obj;
			// ZhanhouAudioFxMin is an int, pushed as an integer.
			int j = sData_FightKeyValue.ZhanhouAudioFxMin;
			LuaDLL.lua_pushinteger(L, (long)j);
			return 1;
		}
		catch (Exception e)
		{
			return LuaDLL.toluaL_exception(L, e, obj, "attempt to index ZhanhouAudioFxMin on a nil value");
		}
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	private static int get_JiesanYanchi(IntPtr L)
	{
		object obj = null;
		try
		{
			obj = ToLua.ToObject(L, 1);
			SData_FightKeyValue sData_FightKeyValue = (SData_FightKeyValue)obj;
			// JiesanYanchi is a float, widened to double.
			float j = sData_FightKeyValue.JiesanYanchi;
			LuaDLL.lua_pushnumber(L, (double)j);
			return 1;
		}
		catch (Exception e)
		{
			return LuaDLL.toluaL_exception(L, e, obj, "attempt to index JiesanYanchi on a nil value");
		}
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	private static int get_JiesanJvli(IntPtr L)
	{
		object obj = null;
		try
		{
			obj = ToLua.ToObject(L, 1);
			SData_FightKeyValue sData_FightKeyValue = (SData_FightKeyValue)obj;
			// JiesanJvli is a short, pushed exactly as a double.
			short j = sData_FightKeyValue.JiesanJvli;
			LuaDLL.lua_pushnumber(L, (double)j);
			return 1;
		}
		catch (Exception e)
		{
			return LuaDLL.toluaL_exception(L, e, obj, "attempt to index JiesanJvli on a nil value");
		}
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	private static int get_Cjingshen(IntPtr L)
	{
		object obj = null;
		try
		{
			obj = ToLua.ToObject(L, 1);
			SData_FightKeyValue sData_FightKeyValue = (SData_FightKeyValue)obj;
			// Cjingshen is a float, widened to double.
			float j = sData_FightKeyValue.Cjingshen;
			LuaDLL.lua_pushnumber(L, (double)j);
			return 1;
		}
		catch (Exception e)
		{
			return LuaDLL.toluaL_exception(L, e, obj, "attempt to index Cjingshen on a nil value");
		}
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	private static int get_MaxLv(IntPtr L)
	{
		object obj = null;
		try
		{
			obj = ToLua.ToObject(L, 1);
			SData_FightKeyValue sData_FightKeyValue = (SData_FightKeyValue)obj;
			// MaxLv is an int, pushed as an integer.
			int j = sData_FightKeyValue.MaxLv;
			LuaDLL.lua_pushinteger(L, (long)j);
			return 1;
		}
		catch (Exception e)
		{
			return LuaDLL.toluaL_exception(L, e, obj, "attempt to index MaxLv on a nil value");
		}
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	private static int get_ZhanqianRoleAudioFxObj(IntPtr L)
	{
		object obj = null;
		try
		{
			obj = ToLua.ToObject(L, 1);
			SData_FightKeyValue sData_FightKeyValue = (SData_FightKeyValue)obj;
			// The AudioFxInfo reference is pushed with PushObject, so Lua receives the C# object
			// itself and can index its registered members.
			AudioFxInfo zhanqianRoleAudioFxObj = sData_FightKeyValue.ZhanqianRoleAudioFxObj;
			ToLua.PushObject(L, zhanqianRoleAudioFxObj);
			return 1;
		}
		catch (Exception e)
		{
			return LuaDLL.toluaL_exception(L, e, obj, "attempt to index ZhanqianRoleAudioFxObj on a nil value");
		}
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	private static int get_ZhanqianAllAudioFxObj(IntPtr L)
	{
		object obj = null;
		try
		{
			obj = ToLua.ToObject(L, 1);
			SData_FightKeyValue sData_FightKeyValue = (SData_FightKeyValue)obj;
			// ZhanqianAllAudioFxObj is pushed as an AudioFxInfo object, in the same way as
			// ZhanqianRoleAudioFxObj.
			AudioFxInfo zhanqianAllAudioFxObj = sData_FightKeyValue.ZhanqianAllAudioFxObj;
			ToLua.PushObject(L, zhanqianAllAudioFxObj);
			return 1;
		}
		catch (Exception e)
		{
			return LuaDLL.toluaL_exception(L, e, obj, "attempt to index ZhanqianAllAudioFxObj on a nil value");
		}
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	private static int get_ZhanhouAudioFxObj(IntPtr L)
	{
		object obj = null;
		try
		{
			obj = ToLua.ToObject(L, 1);
			SData_FightKeyValue sData_FightKeyValue = (SData_FightKeyValue)obj;
			// ZhanhouAudioFxObj is pushed as an AudioFxInfo object.
			AudioFxInfo zhanhouAudioFxObj = sData_FightKeyValue.ZhanhouAudioFxObj;
			ToLua.PushObject(L, zhanhouAudioFxObj);
			return 1;
		}
		catch (Exception e)
		{
			return LuaDLL.toluaL_exception(L, e, obj, "attempt to index ZhanhouAudioFxObj on a nil value");
		}
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	private static int get_ZhanhouAudioFxMidObj(IntPtr L)
	{
		object obj = null;
		try
		{
			obj = ToLua.ToObject(L, 1);
			SData_FightKeyValue sData_FightKeyValue = (SData_FightKeyValue)obj;
			// ZhanhouAudioFxMidObj is pushed as an AudioFxInfo object.
			AudioFxInfo zhanhouAudioFxMidObj = sData_FightKeyValue.ZhanhouAudioFxMidObj;
			ToLua.PushObject(L, zhanhouAudioFxMidObj);
			return 1;
		}
		catch (Exception e)
		{
			return LuaDLL.toluaL_exception(L, e, obj, "attempt to index ZhanhouAudioFxMidObj on a nil value");
		}
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	private static int get_ZhanhouAudioFxMinObj(IntPtr L)
	{
		object obj = null;
		try
		{
			obj = ToLua.ToObject(L, 1);
			SData_FightKeyValue sData_FightKeyValue = (SData_FightKeyValue)obj;
			// ZhanhouAudioFxMinObj is pushed as an AudioFxInfo object.
			AudioFxInfo zhanhouAudioFxMinObj = sData_FightKeyValue.ZhanhouAudioFxMinObj;
			ToLua.PushObject(L, zhanhouAudioFxMinObj);
			return 1;
		}
		catch (Exception e)
		{
			return LuaDLL.toluaL_exception(L, e, obj, "attempt to index ZhanhouAudioFxMinObj on a nil value");
		}
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	private static int get_LianzhanNO(IntPtr L)
	{
		object obj = null;
		try
		{
			obj = ToLua.ToObject(L, 1);
			SData_FightKeyValue sData_FightKeyValue = (SData_FightKeyValue)obj;
			// LianzhanNO is a short array, pushed through ToLua's array overload. set_LianzhanNO
			// below takes the same element type.
			short[] lianzhanNO = sData_FightKeyValue.LianzhanNO;
			ToLua.Push(L, lianzhanNO);
			return 1;
		}
		catch (Exception e)
		{
			return LuaDLL.toluaL_exception(L, e, obj, "attempt to index LianzhanNO on a nil value");
		}
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	private static int get_LianzhanAudioFxObj(IntPtr L)
	{
		object obj = null;
		try
		{
			obj = ToLua.ToObject(L, 1);
			SData_FightKeyValue sData_FightKeyValue = (SData_FightKeyValue)obj;
			// LianzhanAudioFxObj is an AudioFxInfo array, pushed as one array value.
			AudioFxInfo[] lianzhanAudioFxObj = sData_FightKeyValue.LianzhanAudioFxObj;
			ToLua.Push(L, lianzhanAudioFxObj);
			return 1;
		}
		catch (Exception e)
		{
			return LuaDLL.toluaL_exception(L, e, obj, "attempt to index LianzhanAudioFxObj on a nil value");
		}
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	private static int get_LianzhanAudioFx(IntPtr L)
	{
		object obj = null;
		try
		{
			obj = ToLua.ToObject(L, 1);
			SData_FightKeyValue sData_FightKeyValue = (SData_FightKeyValue)obj;
			// LianzhanAudioFx is an int array, pushed through the array overload, and it has a
			// matching setter below.
			int[] lianzhanAudioFx = sData_FightKeyValue.LianzhanAudioFx;
			ToLua.Push(L, lianzhanAudioFx);
			return 1;
		}
		catch (Exception e)
		{
			return LuaDLL.toluaL_exception(L, e, obj, "attempt to index LianzhanAudioFx on a nil value");
		}
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	private static int get_ShadiAudioFx(IntPtr L)
	{
		object obj = null;
		try
		{
			obj = ToLua.ToObject(L, 1);
			SData_FightKeyValue sData_FightKeyValue = (SData_FightKeyValue)obj;
			// ShadiAudioFx is an int array, pushed like LianzhanAudioFx.
			int[] shadiAudioFx = sData_FightKeyValue.ShadiAudioFx;
			ToLua.Push(L, shadiAudioFx);
			return 1;
		}
		catch (Exception e)
		{
			return LuaDLL.toluaL_exception(L, e, obj, "attempt to index ShadiAudioFx on a nil value");
		}
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	private static int get_Zhandoulixianshi(IntPtr L)
	{
		object obj = null;
		try
		{
			obj = ToLua.ToObject(L, 1);
			SData_FightKeyValue sData_FightKeyValue = (SData_FightKeyValue)obj;
			// Zhandoulixianshi is the only plain int property with a setter, and the getter pushes
			// it as an integer.
			int j = sData_FightKeyValue.Zhandoulixianshi;
			LuaDLL.lua_pushinteger(L, (long)j);
			return 1;
		}
		catch (Exception e)
		{
			return LuaDLL.toluaL_exception(L, e, obj, "attempt to index Zhandoulixianshi on a nil value");
		}
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	private static int get_ShadiAudioFxObj(IntPtr L)
	{
		object obj = null;
		try
		{
			obj = ToLua.ToObject(L, 1);
			SData_FightKeyValue sData_FightKeyValue = (SData_FightKeyValue)obj;
			// ShadiAudioFxObj is an AudioFxInfo array, pushed as one array value.
			AudioFxInfo[] shadiAudioFxObj = sData_FightKeyValue.ShadiAudioFxObj;
			ToLua.Push(L, shadiAudioFxObj);
			return 1;
		}
		catch (Exception e)
		{
			return LuaDLL.toluaL_exception(L, e, obj, "attempt to index ShadiAudioFxObj on a nil value");
		}
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	private static int get_BattleTime(IntPtr L)
	{
		object obj = null;
		try
		{
			obj = ToLua.ToObject(L, 1);
			SData_FightKeyValue sData_FightKeyValue = (SData_FightKeyValue)obj;
			// BattleTime is a float and is read-only from Lua.
			float j = sData_FightKeyValue.BattleTime;
			LuaDLL.lua_pushnumber(L, (double)j);
			return 1;
		}
		catch (Exception e)
		{
			return LuaDLL.toluaL_exception(L, e, obj, "attempt to index BattleTime on a nil value");
		}
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	private static int get_BattleTimeXianshi(IntPtr L)
	{
		object obj = null;
		try
		{
			obj = ToLua.ToObject(L, 1);
			SData_FightKeyValue sData_FightKeyValue = (SData_FightKeyValue)obj;
			// BattleTimeXianshi is a float and is read-only from Lua.
			float j = sData_FightKeyValue.BattleTimeXianshi;
			LuaDLL.lua_pushnumber(L, (double)j);
			return 1;
		}
		catch (Exception e)
		{
			return LuaDLL.toluaL_exception(L, e, obj, "attempt to index BattleTimeXianshi on a nil value");
		}
	}

	/// <summary>
	/// Setter pattern used by every set_ callback below. Lua's obj.Field = value puts the receiver
	/// in slot 1 and the new value in slot 2, and the callback returns 0 because an assignment
	/// yields no Lua values.
	/// </summary>
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	private static int set_ZhanqianRoleAudioFxObj(IntPtr L)
	{
		object obj = null;
		try
		{
			obj = ToLua.ToObject(L, 1);
			SData_FightKeyValue sData_FightKeyValue = (SData_FightKeyValue)obj;
			// The generic CheckObject checks slot 2 against AudioFxInfo before the cast, so an
			// unrelated object raises an error instead of being stored.
			AudioFxInfo audioFxInfo = (AudioFxInfo)ToLua.CheckObject<AudioFxInfo>(L, 2);
			sData_FightKeyValue.ZhanqianRoleAudioFxObj = audioFxInfo;
			return 0;
		}
		catch (Exception e)
		{
			// The catch reuses the nil-index message, so a nil receiver during assignment reports
			// "attempt to index", just as the getters do.
			return LuaDLL.toluaL_exception(L, e, obj, "attempt to index ZhanqianRoleAudioFxObj on a nil value");
		}
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	private static int set_ZhanqianAllAudioFxObj(IntPtr L)
	{
		object obj = null;
		try
		{
			obj = ToLua.ToObject(L, 1);
			SData_FightKeyValue sData_FightKeyValue = (SData_FightKeyValue)obj;
			// ZhanqianAllAudioFxObj takes an AudioFxInfo from slot 2 after the same type check.
			AudioFxInfo audioFxInfo = (AudioFxInfo)ToLua.CheckObject<AudioFxInfo>(L, 2);
			sData_FightKeyValue.ZhanqianAllAudioFxObj = audioFxInfo;
			return 0;
		}
		catch (Exception e)
		{
			return LuaDLL.toluaL_exception(L, e, obj, "attempt to index ZhanqianAllAudioFxObj on a nil value");
		}
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	private static int set_ZhanhouAudioFxObj(IntPtr L)
	{
		object obj = null;
		try
		{
			obj = ToLua.ToObject(L, 1);
			SData_FightKeyValue sData_FightKeyValue = (SData_FightKeyValue)obj;
			// ZhanhouAudioFxObj takes an AudioFxInfo from slot 2 after the same type check.
			AudioFxInfo audioFxInfo = (AudioFxInfo)ToLua.CheckObject<AudioFxInfo>(L, 2);
			sData_FightKeyValue.ZhanhouAudioFxObj = audioFxInfo;
			return 0;
		}
		catch (Exception e)
		{
			return LuaDLL.toluaL_exception(L, e, obj, "attempt to index ZhanhouAudioFxObj on a nil value");
		}
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	private static int set_ZhanhouAudioFxMidObj(IntPtr L)
	{
		object obj = null;
		try
		{
			obj = ToLua.ToObject(L, 1);
			SData_FightKeyValue sData_FightKeyValue = (SData_FightKeyValue)obj;
			// ZhanhouAudioFxMidObj takes an AudioFxInfo from slot 2 after the same type check.
			AudioFxInfo audioFxInfo = (AudioFxInfo)ToLua.CheckObject<AudioFxInfo>(L, 2);
			sData_FightKeyValue.ZhanhouAudioFxMidObj = audioFxInfo;
			return 0;
		}
		catch (Exception e)
		{
			return LuaDLL.toluaL_exception(L, e, obj, "attempt to index ZhanhouAudioFxMidObj on a nil value");
		}
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	private static int set_ZhanhouAudioFxMinObj(IntPtr L)
	{
		object obj = null;
		try
		{
			obj = ToLua.ToObject(L, 1);
			SData_FightKeyValue sData_FightKeyValue = (SData_FightKeyValue)obj;
			// ZhanhouAudioFxMinObj takes an AudioFxInfo from slot 2 after the same type check.
			AudioFxInfo audioFxInfo = (AudioFxInfo)ToLua.CheckObject<AudioFxInfo>(L, 2);
			sData_FightKeyValue.ZhanhouAudioFxMinObj = audioFxInfo;
			return 0;
		}
		catch (Exception e)
		{
			return LuaDLL.toluaL_exception(L, e, obj, "attempt to index ZhanhouAudioFxMinObj on a nil value");
		}
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	private static int set_LianzhanNO(IntPtr L)
	{
		object obj = null;
		try
		{
			obj = ToLua.ToObject(L, 1);
			SData_FightKeyValue sData_FightKeyValue = (SData_FightKeyValue)obj;
			// CheckNumberArray<short> reads slot 2 as an array of numbers and builds a short[],
			// which then replaces the whole LianzhanNO array instead of editing it element by
			// element.
			short[] array = ToLua.CheckNumberArray<short>(L, 2);
			sData_FightKeyValue.LianzhanNO = array;
			return 0;
		}
		catch (Exception e)
		{
			return LuaDLL.toluaL_exception(L, e, obj, "attempt to index LianzhanNO on a nil value");
		}
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	private static int set_LianzhanAudioFxObj(IntPtr L)
	{
		object obj = null;
		try
		{
			obj = ToLua.ToObject(L, 1);
			SData_FightKeyValue sData_FightKeyValue = (SData_FightKeyValue)obj;
			// CheckObjectArray<AudioFxInfo> reads slot 2 as an array whose elements must be
			// AudioFxInfo, and the result replaces LianzhanAudioFxObj as a whole.
			AudioFxInfo[] array = ToLua.CheckObjectArray<AudioFxInfo>(L, 2);
			sData_FightKeyValue.LianzhanAudioFxObj = array;
			return 0;
		}
		catch (Exception e)
		{
			return LuaDLL.toluaL_exception(L, e, obj, "attempt to index LianzhanAudioFxObj on a nil value");
		}
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	private static int set_LianzhanAudioFx(IntPtr L)
	{
		object obj = null;
		try
		{
			obj = ToLua.ToObject(L, 1);
			SData_FightKeyValue sData_FightKeyValue = (SData_FightKeyValue)obj;
			// CheckNumberArray<int> builds an int[] from slot 2, and the result replaces the whole
			// LianzhanAudioFx array.
			int[] array = ToLua.CheckNumberArray<int>(L, 2);
			sData_FightKeyValue.LianzhanAudioFx = array;
			return 0;
		}
		catch (Exception e)
		{
			return LuaDLL.toluaL_exception(L, e, obj, "attempt to index LianzhanAudioFx on a nil value");
		}
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	private static int set_ShadiAudioFx(IntPtr L)
	{
		object obj = null;
		try
		{
			obj = ToLua.ToObject(L, 1);
			SData_FightKeyValue sData_FightKeyValue = (SData_FightKeyValue)obj;
			// ShadiAudioFx is replaced as a whole by an int[] read from slot 2.
			int[] array = ToLua.CheckNumberArray<int>(L, 2);
			sData_FightKeyValue.ShadiAudioFx = array;
			return 0;
		}
		catch (Exception e)
		{
			return LuaDLL.toluaL_exception(L, e, obj, "attempt to index ShadiAudioFx on a nil value");
		}
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	private static int set_Zhandoulixianshi(IntPtr L)
	{
		object obj = null;
		try
		{
			obj = ToLua.ToObject(L, 1);
			SData_FightKeyValue sData_FightKeyValue = (SData_FightKeyValue)obj;
			// luaL_checknumber raises an error for non-numbers, and the int cast truncates toward
			// zero, so assigning 5.8 stores 5 and assigning -0.5 stores 0.
			int zhandoulixianshi = (int)LuaDLL.luaL_checknumber(L, 2);
			sData_FightKeyValue.Zhandoulixianshi = zhandoulixianshi;
			return 0;
		}
		catch (Exception e)
		{
			return LuaDLL.toluaL_exception(L, e, obj, "attempt to index Zhandoulixianshi on a nil value");
		}
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	private static int set_ShadiAudioFxObj(IntPtr L)
	{
		object obj = null;
		try
		{
			obj = ToLua.ToObject(L, 1);
			SData_FightKeyValue sData_FightKeyValue = (SData_FightKeyValue)obj;
			// ShadiAudioFxObj is replaced as a whole by an AudioFxInfo[] read from slot 2 after
			// each element passes the type check.
			AudioFxInfo[] array = ToLua.CheckObjectArray<AudioFxInfo>(L, 2);
			sData_FightKeyValue.ShadiAudioFxObj = array;
			return 0;
		}
		catch (Exception e)
		{
			return LuaDLL.toluaL_exception(L, e, obj, "attempt to index ShadiAudioFxObj on a nil value");
		}
	}
}

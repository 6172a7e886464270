/*
 * Makes the C# FightParameter class usable from Lua scripts through the tolua binding layer.
 * Register runs against a LuaState and opens a class table. It binds two victory-condition
 * methods, Clone, a zero-argument constructor named New, a __tostring hook, and a getter/setter
 * pair for each exposed member, then closes the table. Every callback follows the Lua C-function
 * contract: it reads its arguments from the stack of the state pointer it receives, pushes any
 * result, and returns how many values it pushed. Getters read slot 1 as the FightParameter
 * receiver, and setters also convert the new value in slot 2 into the member's C# type. Each
 * callback wraps its work in a try whose catch turns a C# exception into a Lua error.
 */
using System;
using LuaInterface;

/// <summary>
/// Has only static members. Lua reaches FightParameter through the function references handed to
/// the LuaState in Register, not through any instance of this class.
/// </summary>
public class FightParameterWrap
{
	/// <summary>
	/// BeginClass and EndClass bracket every registration, so a new member needs its RegFunction or
	/// RegVar call placed between them. The string in each call is the exact name Lua code uses.
	/// Changing one breaks every script that uses the old name, even though the C# member keeps its
	/// own name.
	/// </summary>
	public static void Register(LuaState L)
	{
		// Names System.Object as the base type, so member lookups that find nothing registered
		// here continue in the table tolua keeps for Object.
		L.BeginClass(typeof(FightParameter), typeof(System.Object), null);
		L.RegFunction("AddLeftVictoryCondition", AddLeftVictoryCondition);
		L.RegFunction("AddRightVictoryCondition", AddRightVictoryCondition);
		L.RegFunction("Clone", Clone);
		// New is backed by a wrapper function rather than a FightParameter member, so Lua builds
		// an instance with FightParameter.New(). See _CreateFightParameter for its argument rule.
		L.RegFunction("New", _CreateFightParameter);
		// __tostring is the Lua metamethod used by tostring() and print. It is handled by the
		// shared tolua helper op_ToString rather than by anything in this file.
		L.RegFunction("__tostring", ToLua.op_ToString);
		// Each RegVar pairs a getter and a setter. Lua reads p.LeftMajestyLevel through the first
		// and runs an assignment such as p.LeftMajestyLevel = 3 through the second. Every member
		// registered here is both readable and writable from Lua.
		L.RegVar("LeftMajestyLevel", get_LeftMajestyLevel, set_LeftMajestyLevel);
		L.RegVar("RightMajestyLevel", get_RightMajestyLevel, set_RightMajestyLevel);
		// Squares and NpcEvents are the two List members. Lua receives and must supply the List
		// object itself, not a Lua table of its elements.
		L.RegVar("Squares", get_Squares, set_Squares);
		L.RegVar("LeftZhenfaID", get_LeftZhenfaID, set_LeftZhenfaID);
		L.RegVar("RightZhenfaID", get_RightZhenfaID, set_RightZhenfaID);
		L.RegVar("LeftZhenfaIdx", get_LeftZhenfaIdx, set_LeftZhenfaIdx);
		L.RegVar("RightZhenfaIdx", get_RightZhenfaIdx, set_RightZhenfaIdx);
		// OWLeftZhenfaType and fightType are the two enum members. They cross the boundary through
		// ToLua.Push and CheckObject rather than as plain numbers.
		L.RegVar("OWLeftZhenfaType", get_OWLeftZhenfaType, set_OWLeftZhenfaType);
		L.RegVar("BonusTime", get_BonusTime, set_BonusTime);
		L.RegVar("BonusKillSB", get_BonusKillSB, set_BonusKillSB);
		L.RegVar("LeftHpBfb", get_LeftHpBfb, set_LeftHpBfb);
		// The right-side counterpart of LeftHpBfb is registered under the name RightBfb, matching
		// the C# member, so scripts must use that name.
		L.RegVar("RightBfb", get_RightBfb, set_RightBfb);
		// Music and CameraPath are the two string members.
		L.RegVar("Music", get_Music, set_Music);
		L.RegVar("sceneID", get_sceneID, set_sceneID);
		L.RegVar("fightType", get_fightType, set_fightType);
		L.RegVar("tuiguan_zhang", get_tuiguan_zhang, set_tuiguan_zhang);
		L.RegVar("tuiguan_jie", get_tuiguan_jie, set_tuiguan_jie);
		L.RegVar("StageNumber", get_StageNumber, set_StageNumber);
		L.RegVar("LeftSoldiersModulus", get_LeftSoldiersModulus, set_LeftSoldiersModulus);
		L.RegVar("LeftHeroModulus", get_LeftHeroModulus, set_LeftHeroModulus);
		L.RegVar("RightSoldiersModulus", get_RightSoldiersModulus, set_RightSoldiersModulus);
		L.RegVar("RightHeroModulus", get_RightHeroModulus, set_RightHeroModulus);
		L.RegVar("EnemyKeyUnitMaxHP", get_EnemyKeyUnitMaxHP, set_EnemyKeyUnitMaxHP);
		L.RegVar("EnemyKeyUnitFID", get_EnemyKeyUnitFID, set_EnemyKeyUnitFID);
		L.RegVar("FightTime", get_FightTime, set_FightTime);
		// PlayShadiAudio and IsFastCalculation are the two boolean members.
		L.RegVar("PlayShadiAudio", get_PlayShadiAudio, set_PlayShadiAudio);
		L.RegVar("LeftVCParam_KillSB", get_LeftVCParam_KillSB, set_LeftVCParam_KillSB);
		L.RegVar("RightVictoryConditionMask", get_RightVictoryConditionMask, set_RightVictoryConditionMask);
		L.RegVar("LeftVictoryConditionMask", get_LeftVictoryConditionMask, set_LeftVictoryConditionMask);
		L.RegVar("NpcEvents", get_NpcEvents, set_NpcEvents);
		L.RegVar("CameraPath", get_CameraPath, set_CameraPath);
		L.RegVar("IsFastCalculation", get_IsFastCalculation, set_IsFastCalculation);
		L.RegVar("RightVCParam_KillSB", get_RightVCParam_KillSB, set_RightVCParam_KillSB);
		// Pairs with the BeginClass call above. Any member added later must be registered before
		// this call.
		L.EndClass();
	}

	/// <summary>
	/// The attribute lets ahead-of-time compiled builds, such as IL2CPP, hand this static method to
	/// native Lua as a callback. Only a call with no Lua arguments succeeds: FightParameter.New()
	/// pushes one new object and returns 1. FightParameter.New(x), or any call with more arguments,
	/// raises the constructor error instead of ignoring the extras.
	/// </summary>
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int _CreateFightParameter(IntPtr L)
	{
		try
		{
			// For a plain function call, lua_gettop gives the number of values on this call's
			// stack, which is exactly the argument count.
			int count = LuaDLL.lua_gettop(L);

			if (count == 0)
			{
				FightParameter obj = new FightParameter();
				// PushObject wraps the C# object as Lua userdata. The script then holds a
				// reference it can index through the members registered above.
				ToLua.PushObject(L, obj);
				return 1;
			}
			else
			{
				// Raises a Lua error carrying this message. The script sees it like any other Lua
				// error and can trap it with pcall.
				return LuaDLL.luaL_throw(L, "invalid arguments to ctor method: FightParameter.New");
			}
		}
		catch(Exception e)
		{
			// Converts any C# exception raised while building the object into a Lua error, so it
			// doesn't unwind through the native Lua frames.
			return LuaDLL.toluaL_exception(L, e);
		}
	}

	/// <summary>
	/// Called from Lua with colon syntax, p:AddLeftVictoryCondition(vc), which puts the receiver in
	/// slot 1 and the condition in slot 2. That is why the count checked is 2 and not 1. Nothing is
	/// pushed, so Lua gets no return value.
	/// </summary>
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int AddLeftVictoryCondition(IntPtr L)
	{
		try
		{
			// A call with the wrong count fails here before either object is read. For example,
			// p.AddLeftVictoryCondition(vc) written with a dot passes only vc, so the count is 1.
			ToLua.CheckArgsCount(L, 2);
			// The generic CheckObject raises a Lua error when slot 1 is not a FightParameter. The
			// getters and setters below instead read slot 1 untyped and rely on the cast to throw.
			FightParameter obj = (FightParameter)ToLua.CheckObject<FightParameter>(L, 1);
			// The non-generic CheckObject takes the expected type as an argument. A value of
			// another type in slot 2 raises a Lua error before the condition reaches
			// FightParameter.
			VictoryCondition arg0 = (VictoryCondition)ToLua.CheckObject(L, 2, typeof(VictoryCondition));
			obj.AddLeftVictoryCondition(arg0);
			return 0;
		}
		catch(Exception e)
		{
			return LuaDLL.toluaL_exception(L, e);
		}
	}

	/// <summary>
	/// Mirror of AddLeftVictoryCondition for the right side. The stack layout and the two-argument
	/// rule are the same; only the FightParameter method called differs.
	/// </summary>
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int AddRightVictoryCondition(IntPtr L)
	{
		try
		{
			ToLua.CheckArgsCount(L, 2);
			FightParameter obj = (FightParameter)ToLua.CheckObject<FightParameter>(L, 1);
			VictoryCondition arg0 = (VictoryCondition)ToLua.CheckObject(L, 2, typeof(VictoryCondition));
			obj.AddRightVictoryCondition(arg0);
			return 0;
		}
		catch(Exception e)
		{
			return LuaDLL.toluaL_exception(L, e);
		}
	}

	/// <summary>
	/// Returns the result of FightParameter.Clone as a new Lua value, as in q = p:Clone(). How much
	/// of the object is duplicated is decided by that method, not here.
	/// </summary>
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int Clone(IntPtr L)
	{
		try
		{
			// Only the receiver is allowed, so p:Clone(extra) fails the count check.
			ToLua.CheckArgsCount(L, 1);
			FightParameter obj = (FightParameter)ToLua.CheckObject<FightParameter>(L, 1);
			FightParameter o = obj.Clone();
			// Exactly one value is pushed, matching the 1 returned next.
			ToLua.PushObject(L, o);
			return 1;
		}
		catch(Exception e)
		{
			return LuaDLL.toluaL_exception(L, e);
		}
	}

	/// <summary>
	/// Getter pattern shared by every get_ function below. Slot 1 is read as an untyped object and
	/// cast, then the member value is pushed and 1 is returned. If slot 1 is nil, obj is null and
	/// reading the member throws. If slot 1 holds another type, the cast throws. Either way the
	/// catch reports a Lua error.
	/// </summary>
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int get_LeftMajestyLevel(IntPtr L)
	{
		// Declared outside the try so the catch can pass along the receiver it saw. That receiver
		// is null when slot 1 was nil, and the catch pairs it with the nil-index message.
		object o = null;

		try
		{
			o = ToLua.ToObject(L, 1);
			FightParameter obj = (FightParameter)o;
			// Int16 widens exactly into the double that lua_pushnumber takes, so a stored -5 reads
			// back in Lua as -5.
			System.Int16 ret = obj.LeftMajestyLevel;
			// Int16 and Single members use lua_pushnumber, while Int32 members use
			// lua_pushinteger. All of them reach Lua as numbers.
			LuaDLL.lua_pushnumber(L, ret);
			return 1;
		}
		catch(Exception e)
		{
			return LuaDLL.toluaL_exception(L, e, o, "attempt to index LeftMajestyLevel on a nil value");
		}
	}

	/// <summary>
	/// Same Int16 path as get_LeftMajestyLevel, reading the right side's value.
	/// </summary>
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int get_RightMajestyLevel(IntPtr L)
	{
		object o = null;

		try
		{
			o = ToLua.ToObject(L, 1);
			FightParameter obj = (FightParameter)o;
			System.Int16 ret = obj.RightMajestyLevel;
			LuaDLL.lua_pushnumber(L, ret);
			return 1;
		}
		catch(Exception e)
		{
			return LuaDLL.toluaL_exception(L, e, o, "attempt to index RightMajestyLevel on a nil value");
		}
	}

	/// <summary>
	/// The member's current List reference is pushed, so the script gets the C# List rather than a
	/// table built from its elements.
	/// </summary>
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int get_Squares(IntPtr L)
	{
		object o = null;

		try
		{
			o = ToLua.ToObject(L, 1);
			FightParameter obj = (FightParameter)o;
			System.Collections.Generic.List<ArmySquareInfo> ret = obj.Squares;
			ToLua.PushSealed(L, ret);
			return 1;
		}
		catch(Exception e)
		{
			return LuaDLL.toluaL_exception(L, e, o, "attempt to index Squares on a nil value");
		}
	}

	/// <summary>
	/// The four Zhenfa ID and index members are all Int16 and share the Int16 path of
	/// get_LeftMajestyLevel.
	/// </summary>
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int get_LeftZhenfaID(IntPtr L)
	{
		object o = null;

		try
		{
			o = ToLua.ToObject(L, 1);
			FightParameter obj = (FightParameter)o;
			System.Int16 ret = obj.LeftZhenfaID;
			LuaDLL.lua_pushnumber(L, ret);
			return 1;
		}
		catch(Exception e)
		{
			return LuaDLL.toluaL_exception(L, e, o, "attempt to index LeftZhenfaID on a nil value");
		}
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int get_RightZhenfaID(IntPtr L)
	{
		object o = null;

		try
		{
			o = ToLua.ToObject(L, 1);
			FightParameter obj = (FightParameter)o;
			System.Int16 ret = obj.RightZhenfaID;
			LuaDLL.lua_pushnumber(L, ret);
			return 1;
		}
		catch(Exception e)
		{
			return LuaDLL.toluaL_exception(L, e, o, "attempt to index RightZhenfaID on a nil value");
		}
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int get_LeftZhenfaIdx(IntPtr L)
	{
		object o = null;

		try
		{
			o = ToLua.ToObject(L, 1);
			FightParameter obj = (FightParameter)o;
			System.Int16 ret = obj.LeftZhenfaIdx;
			LuaDLL.lua_pushnumber(L, ret);
			return 1;
		}
		catch(Exception e)
		{
			return LuaDLL.toluaL_exception(L, e, o, "attempt to index LeftZhenfaIdx on a nil value");
		}
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int get_RightZhenfaIdx(IntPtr L)
	{
		object o = null;

		try
		{
			o = ToLua.ToObject(L, 1);
			FightParameter obj = (FightParameter)o;
			System.Int16 ret = obj.RightZhenfaIdx;
			LuaDLL.lua_pushnumber(L, ret);
			return 1;
		}
		catch(Exception e)
		{
			return LuaDLL.toluaL_exception(L, e, o, "attempt to index RightZhenfaIdx on a nil value");
		}
	}

	/// <summary>
	/// ToLua.Push receives the enum value typed as ZhenfaInfo.ZhenfaTypeEnum, so it can wrap it as
	/// an enum object for Lua instead of pushing the bare integer.
	/// </summary>
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int get_OWLeftZhenfaType(IntPtr L)
	{
		object o = null;

		try
		{
			o = ToLua.ToObject(L, 1);
			FightParameter obj = (FightParameter)o;
			ZhenfaInfo.ZhenfaTypeEnum ret = obj.OWLeftZhenfaType;
			ToLua.Push(L, ret);
			return 1;
		}
		catch(Exception e)
		{
			return LuaDLL.toluaL_exception(L, e, o, "attempt to index OWLeftZhenfaType on a nil value");
		}
	}

	/// <summary>
	/// Single members widen to double on push. A stored 0.1f reads back in Lua as about
	/// 0.10000000149, because the float never held 0.1 exactly.
	/// </summary>
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int get_BonusTime(IntPtr L)
	{
		object o = null;

		try
		{
			o = ToLua.ToObject(L, 1);
			FightParameter obj = (FightParameter)o;
			System.Single ret = obj.BonusTime;
			LuaDLL.lua_pushnumber(L, ret);
			return 1;
		}
		catch(Exception e)
		{
			return LuaDLL.toluaL_exception(L, e, o, "attempt to index BonusTime on a nil value");
		}
	}

	/// <summary>
	/// BonusKillSB is stored as Int16, while BonusTime beside it is Single, so the two go through
	/// different casts in their setters.
	/// </summary>
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int get_BonusKillSB(IntPtr L)
	{
		object o = null;

		try
		{
			o = ToLua.ToObject(L, 1);
			FightParameter obj = (FightParameter)o;
			System.Int16 ret = obj.BonusKillSB;
			LuaDLL.lua_pushnumber(L, ret);
			return 1;
		}
		catch(Exception e)
		{
			return LuaDLL.toluaL_exception(L, e, o, "attempt to index BonusKillSB on a nil value");
		}
	}

	/// <summary>
	/// LeftHpBfb is a Single and reads back with float precision, like BonusTime.
	/// </summary>
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int get_LeftHpBfb(IntPtr L)
	{
		object o = null;

		try
		{
			o = ToLua.ToObject(L, 1);
			FightParameter obj = (FightParameter)o;
			System.Single ret = obj.LeftHpBfb;
			LuaDLL.lua_pushnumber(L, ret);
			return 1;
		}
		catch(Exception e)
		{
			return LuaDLL.toluaL_exception(L, e, o, "attempt to index LeftHpBfb on a nil value");
		}
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int get_RightBfb(IntPtr L)
	{
		object o = null;

		try
		{
			o = ToLua.ToObject(L, 1);
			FightParameter obj = (FightParameter)o;
			System.Single ret = obj.RightBfb;
			LuaDLL.lua_pushnumber(L, ret);
			return 1;
		}
		catch(Exception e)
		{
			return LuaDLL.toluaL_exception(L, e, o, "attempt to index RightBfb on a nil value");
		}
	}

	/// <summary>
	/// lua_pushstring copies the C# text into a Lua string. A later C# assignment to Music doesn't
	/// change a string the script has already read.
	/// </summary>
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int get_Music(IntPtr L)
	{
		object o = null;

		try
		{
			o = ToLua.ToObject(L, 1);
			FightParameter obj = (FightParameter)o;
			System.String ret = obj.Music;
			LuaDLL.lua_pushstring(L, ret);
			return 1;
		}
		catch(Exception e)
		{
			return LuaDLL.toluaL_exception(L, e, o, "attempt to index Music on a nil value");
		}
	}

	/// <summary>
	/// sceneID is Int32 and pushed with lua_pushinteger. The lowercase first letter is the member's
	/// real name and also its Lua name.
	/// </summary>
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int get_sceneID(IntPtr L)
	{
		object o = null;

		try
		{
			o = ToLua.ToObject(L, 1);
			FightParameter obj = (FightParameter)o;
			System.Int32 ret = obj.sceneID;
			LuaDLL.lua_pushinteger(L, ret);
			return 1;
		}
		catch(Exception e)
		{
			return LuaDLL.toluaL_exception(L, e, o, "attempt to index sceneID on a nil value");
		}
	}

	/// <summary>
	/// fightType goes through ToLua.Push as a FightType enum, the same way as OWLeftZhenfaType.
	/// </summary>
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int get_fightType(IntPtr L)
	{
		object o = null;

		try
		{
			o = ToLua.ToObject(L, 1);
			FightParameter obj = (FightParameter)o;
			FightType ret = obj.fightType;
			ToLua.Push(L, ret);
			return 1;
		}
		catch(Exception e)
		{
			return LuaDLL.toluaL_exception(L, e, o, "attempt to index fightType on a nil value");
		}
	}

	/// <summary>
	/// tuiguan_zhang and tuiguan_jie are both Int32 and use lua_pushinteger.
	/// </summary>
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int get_tuiguan_zhang(IntPtr L)
	{
		object o = null;

		try
		{
			o = ToLua.ToObject(L, 1);
			FightParameter obj = (FightParameter)o;
			System.Int32 ret = obj.tuiguan_zhang;
			LuaDLL.lua_pushinteger(L, ret);
			return 1;
		}
		catch(Exception e)
		{
			return LuaDLL.toluaL_exception(L, e, o, "attempt to index tuiguan_zhang on a nil value");
		}
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int get_tuiguan_jie(IntPtr L)
	{
		object o = null;

		try
		{
			o = ToLua.ToObject(L, 1);
			FightParameter obj = (FightParameter)o;
			System.Int32 ret = obj.tuiguan_jie;
			LuaDLL.lua_pushinteger(L, ret);
			return 1;
		}
		catch(Exception e)
		{
			return LuaDLL.toluaL_exception(L, e, o, "attempt to index tuiguan_jie on a nil value");
		}
	}

	/// <summary>
	/// StageNumber is Int16, so it shares the lua_pushnumber path even though it is a whole number.
	/// </summary>
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int get_StageNumber(IntPtr L)
	{
		object o = null;

		try
		{
			o = ToLua.ToObject(L, 1);
			FightParameter obj = (FightParameter)o;
			System.Int16 ret = obj.StageNumber;
			LuaDLL.lua_pushnumber(L, ret);
			return 1;
		}
		catch(Exception e)
		{
			return LuaDLL.toluaL_exception(L, e, o, "attempt to index StageNumber on a nil value");
		}
	}

	/// <summary>
	/// The four Modulus members are all Single and widen to double on push, like BonusTime.
	/// </summary>
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int get_LeftSoldiersModulus(IntPtr L)
	{
		object o = null;

		try
		{
			o = ToLua.ToObject(L, 1);
			FightParameter obj = (FightParameter)o;
			System.Single ret = obj.LeftSoldiersModulus;
			LuaDLL.lua_pushnumber(L, ret);
			return 1;
		}
		catch(Exception e)
		{
			return LuaDLL.toluaL_exception(L, e, o, "attempt to index LeftSoldiersModulus on a nil value");
		}
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int get_LeftHeroModulus(IntPtr L)
	{
		object o = null;

		try
		{
			o = ToLua.ToObject(L, 1);
			FightParameter obj = (FightParameter)o;
			System.Single ret = obj.LeftHeroModulus;
			LuaDLL.lua_pushnumber(L, ret);
			return 1;
		}
		catch(Exception e)
		{
			return LuaDLL.toluaL_exception(L, e, o, "attempt to index LeftHeroModulus on a nil value");
		}
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int get_RightSoldiersModulus(IntPtr L)
	{
		object o = null;

		try
		{
			o = ToLua.ToObject(L, 1);
			FightParameter obj = (FightParameter)o;
			System.Single ret = obj.RightSoldiersModulus;
			LuaDLL.lua_pushnumber(L, ret);
			return 1;
		}
		catch(Exception e)
		{
			return LuaDLL.toluaL_exception(L, e, o, "attempt to index RightSoldiersModulus on a nil value");
		}
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int get_RightHeroModulus(IntPtr L)
	{
		object o = null;

		try
		{
			o = ToLua.ToObject(L, 1);
			FightParameter obj = (FightParameter)o;
			System.Single ret = obj.RightHeroModulus;
			LuaDLL.lua_pushnumber(L, ret);
			return 1;
		}
		catch(Exception e)
		{
			return LuaDLL.toluaL_exception(L, e, o, "attempt to index RightHeroModulus on a nil value");
		}
	}

	/// <summary>
	/// Int32 values up to 2147483647 reach Lua unchanged.
	/// </summary>
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int get_EnemyKeyUnitMaxHP(IntPtr L)
	{
		object o = null;

		try
		{
			o = ToLua.ToObject(L, 1);
			FightParameter obj = (FightParameter)o;
			System.Int32 ret = obj.EnemyKeyUnitMaxHP;
			LuaDLL.lua_pushinteger(L, ret);
			return 1;
		}
		catch(Exception e)
		{
			return LuaDLL.toluaL_exception(L, e, o, "attempt to index EnemyKeyUnitMaxHP on a nil value");
		}
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int get_EnemyKeyUnitFID(IntPtr L)
	{
		object o = null;

		try
		{
			o = ToLua.ToObject(L, 1);
			FightParameter obj = (FightParameter)o;
			System.Int32 ret = obj.EnemyKeyUnitFID;
			LuaDLL.lua_pushinteger(L, ret);
			return 1;
		}
		catch(Exception e)
		{
			return LuaDLL.toluaL_exception(L, e, o, "attempt to index EnemyKeyUnitFID on a nil value");
		}
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int get_FightTime(IntPtr L)
	{
		object o = null;

		try
		{
			o = ToLua.ToObject(L, 1);
			FightParameter obj = (FightParameter)o;
			System.Single ret = obj.FightTime;
			LuaDLL.lua_pushnumber(L, ret);
			return 1;
		}
		catch(Exception e)
		{
			return LuaDLL.toluaL_exception(L, e, o, "attempt to index FightTime on a nil value");
		}
	}

	/// <summary>
	/// A Lua boolean is pushed rather than 0 or 1. This matters because in Lua the number 0 counts
	/// as true in a condition.
	/// </summary>
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int get_PlayShadiAudio(IntPtr L)
	{
		object o = null;

		try
		{
			o = ToLua.ToObject(L, 1);
			FightParameter obj = (FightParameter)o;
			System.Boolean ret = obj.PlayShadiAudio;
			LuaDLL.lua_pushboolean(L, ret);
			return 1;
		}
		catch(Exception e)
		{
			return LuaDLL.toluaL_exception(L, e, o, "attempt to index PlayShadiAudio on a nil value");
		}
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int get_LeftVCParam_KillSB(IntPtr L)
	{
		object o = null;

		try
		{
			o = ToLua.ToObject(L, 1);
			FightParameter obj = (FightParameter)o;
			System.Int32 ret = obj.LeftVCParam_KillSB;
			LuaDLL.lua_pushinteger(L, ret);
			return 1;
		}
		catch(Exception e)
		{
			return LuaDLL.toluaL_exception(L, e, o, "attempt to index LeftVCParam_KillSB on a nil value");
		}
	}

	/// <summary>
	/// The mask is passed through unchanged as an Int32. This wrapper does no bit manipulation of
	/// its own.
	/// </summary>
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int get_RightVictoryConditionMask(IntPtr L)
	{
		object o = null;

		try
		{
			o = ToLua.ToObject(L, 1);
			FightParameter obj = (FightParameter)o;
			System.Int32 ret = obj.RightVictoryConditionMask;
			LuaDLL.lua_pushinteger(L, ret);
			return 1;
		}
		catch(Exception e)
		{
			return LuaDLL.toluaL_exception(L, e, o, "attempt to index RightVictoryConditionMask on a nil value");
		}
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int get_LeftVictoryConditionMask(IntPtr L)
	{
		object o = null;

		try
		{
			o = ToLua.ToObject(L, 1);
			FightParameter obj = (FightParameter)o;
			System.Int32 ret = obj.LeftVictoryConditionMask;
			LuaDLL.lua_pushinteger(L, ret);
			return 1;
		}
		catch(Exception e)
		{
			return LuaDLL.toluaL_exception(L, e, o, "attempt to index LeftVictoryConditionMask on a nil value");
		}
	}

	/// <summary>
	/// As with Squares, the List object itself is pushed for NpcEvents.
	/// </summary>
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int get_NpcEvents(IntPtr L)
	{
		object o = null;

		try
		{
			o = ToLua.ToObject(L, 1);
			FightParameter obj = (FightParameter)o;
			System.Collections.Generic.List<FightNpcEvent> ret = obj.NpcEvents;
			ToLua.PushSealed(L, ret);
			return 1;
		}
		catch(Exception e)
		{
			return LuaDLL.toluaL_exception(L, e, o, "attempt to index NpcEvents on a nil value");
		}
	}

	/// <summary>
	/// CameraPath reaches Lua as a copied Lua string, like Music.
	/// </summary>
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int get_CameraPath(IntPtr L)
	{
		object o = null;

		try
		{
			o = ToLua.ToObject(L, 1);
			FightParameter obj = (FightParameter)o;
			System.String ret = obj.CameraPath;
			LuaDLL.lua_pushstring(L, ret);
			return 1;
		}
		catch(Exception e)
		{
			return LuaDLL.toluaL_exception(L, e, o, "attempt to index CameraPath on a nil value");
		}
	}

	/// <summary>
	/// As with PlayShadiAudio, a Lua boolean is pushed, so the value tests correctly in Lua
	/// conditions.
	/// </summary>
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int get_IsFastCalculation(IntPtr L)
	{
		object o = null;

		try
		{
			o = ToLua.ToObject(L, 1);
			FightParameter obj = (FightParameter)o;
			System.Boolean ret = obj.IsFastCalculation;
			LuaDLL.lua_pushboolean(L, ret);
			return 1;
		}
		catch(Exception e)
		{
			return LuaDLL.toluaL_exception(L, e, o, "attempt to index IsFastCalculation on a nil value");
		}
	}

	/// <summary>
	/// Int32 counterpart of get_LeftVCParam_KillSB for the right side.
	/// </summary>
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int get_RightVCParam_KillSB(IntPtr L)
	{
		object o = null;

		try
		{
			o = ToLua.ToObject(L, 1);
			FightParameter obj = (FightParameter)o;
			System.Int32 ret = obj.RightVCParam_KillSB;
			LuaDLL.lua_pushinteger(L, ret);
			return 1;
		}
		catch(Exception e)
		{
			return LuaDLL.toluaL_exception(L, e, o, "attempt to index RightVCParam_KillSB on a nil value");
		}
	}

	/// <summary>
	/// Setter pattern shared by every set_ function below. Slot 1 is the receiver and slot 2 the
	/// assigned value; nothing is pushed, so it returns 0. luaL_checknumber raises a Lua error for
	/// a non-numeric value such as a table, while a numeric string like "7" passes through Lua's
	/// own conversion.
	/// </summary>
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int set_LeftMajestyLevel(IntPtr L)
	{
		object o = null;

		try
		{
			// Slot 2 is checked before the assignment. So with both a nil receiver and a bad
			// value, the value check fails first.
			o = ToLua.ToObject(L, 1);
			FightParameter obj = (FightParameter)o;
			// The cast truncates toward zero, so 3.9 stores 3 and -3.9 stores -3. Scripts need to
			// keep values within the Int16 range of -32768 to 32767.
			System.Int16 arg0 = (System.Int16)LuaDLL.luaL_checknumber(L, 2);
			obj.LeftMajestyLevel = arg0;
			return 0;
		}
		catch(Exception e)
		{
			return LuaDLL.toluaL_exception(L, e, o, "attempt to index LeftMajestyLevel on a nil value");
		}
	}

	/// <summary>
	/// Same Int16 truncation as set_LeftMajestyLevel, writing the right side's value.
	/// </summary>
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int set_RightMajestyLevel(IntPtr L)
	{
		object o = null;

		try
		{
			o = ToLua.ToObject(L, 1);
			FightParameter obj = (FightParameter)o;
			System.Int16 arg0 = (System.Int16)LuaDLL.luaL_checknumber(L, 2);
			obj.RightMajestyLevel = arg0;
			return 0;
		}
		catch(Exception e)
		{
			return LuaDLL.toluaL_exception(L, e, o, "attempt to index RightMajestyLevel on a nil value");
		}
	}

	/// <summary>
	/// Replaces the list reference as a whole. Slot 2 must already hold a
	/// List&lt;ArmySquareInfo&gt; object, because a plain Lua table fails the CheckObject type
	/// test.
	/// </summary>
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int set_Squares(IntPtr L)
	{
		object o = null;

		try
		{
			o = ToLua.ToObject(L, 1);
			FightParameter obj = (FightParameter)o;
			System.Collections.Generic.List<ArmySquareInfo> arg0 = (System.Collections.Generic.List<ArmySquareInfo>)ToLua.CheckObject(L, 2, typeof(System.Collections.Generic.List<ArmySquareInfo>));
			obj.Squares = arg0;
			return 0;
		}
		catch(Exception e)
		{
			return LuaDLL.toluaL_exception(L, e, o, "attempt to index Squares on a nil value");
		}
	}

	/// <summary>
	/// The four Zhenfa setters all truncate through the Int16 cast, so 7.8 stores 7.
	/// </summary>
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int set_LeftZhenfaID(IntPtr L)
	{
		object o = null;

		try
		{
			o = ToLua.ToObject(L, 1);
			FightParameter obj = (FightParameter)o;
			System.Int16 arg0 = (System.Int16)LuaDLL.luaL_checknumber(L, 2);
			obj.LeftZhenfaID = arg0;
			return 0;
		}
		catch(Exception e)
		{
			return LuaDLL.toluaL_exception(L, e, o, "attempt to index LeftZhenfaID on a nil value");
		}
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int set_RightZhenfaID(IntPtr L)
	{
		object o = null;

		try
		{
			o = ToLua.ToObject(L, 1);
			FightParameter obj = (FightParameter)o;
			System.Int16 arg0 = (System.Int16)LuaDLL.luaL_checknumber(L, 2);
			obj.RightZhenfaID = arg0;
			return 0;
		}
		catch(Exception e)
		{
			return LuaDLL.toluaL_exception(L, e, o, "attempt to index RightZhenfaID on a nil value");
		}
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int set_LeftZhenfaIdx(IntPtr L)
	{
		object o = null;

		try
		{
			o = ToLua.ToObject(L, 1);
			FightParameter obj = (FightParameter)o;
			System.Int16 arg0 = (System.Int16)LuaDLL.luaL_checknumber(L, 2);
			obj.LeftZhenfaIdx = arg0;
			return 0;
		}
		catch(Exception e)
		{
			return LuaDLL.toluaL_exception(L, e, o, "attempt to index LeftZhenfaIdx on a nil value");
		}
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int set_RightZhenfaIdx(IntPtr L)
	{
		object o = null;

		try
		{
			o = ToLua.ToObject(L, 1);
			FightParameter obj = (FightParameter)o;
			System.Int16 arg0 = (System.Int16)LuaDLL.luaL_checknumber(L, 2);
			obj.RightZhenfaIdx = arg0;
			return 0;
		}
		catch(Exception e)
		{
			return LuaDLL.toluaL_exception(L, e, o, "attempt to index RightZhenfaIdx on a nil value");
		}
	}

	/// <summary>
	/// CheckObject is given the enum type. A value that doesn't match ZhenfaTypeEnum raises a Lua
	/// error instead of being stored.
	/// </summary>
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int set_OWLeftZhenfaType(IntPtr L)
	{
		object o = null;

		try
		{
			o = ToLua.ToObject(L, 1);
			FightParameter obj = (FightParameter)o;
			ZhenfaInfo.ZhenfaTypeEnum arg0 = (ZhenfaInfo.ZhenfaTypeEnum)ToLua.CheckObject(L, 2, typeof(ZhenfaInfo.ZhenfaTypeEnum));
			obj.OWLeftZhenfaType = arg0;
			return 0;
		}
		catch(Exception e)
		{
			return LuaDLL.toluaL_exception(L, e, o, "attempt to index OWLeftZhenfaType on a nil value");
		}
	}

	/// <summary>
	/// Narrowing double to float keeps about seven significant digits, so 1.23456789 stores as
	/// roughly 1.2345679. A Lua number beyond the float range becomes infinity.
	/// </summary>
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int set_BonusTime(IntPtr L)
	{
		object o = null;

		try
		{
			o = ToLua.ToObject(L, 1);
			FightParameter obj = (FightParameter)o;
			System.Single arg0 = (float)LuaDLL.luaL_checknumber(L, 2);
			obj.BonusTime = arg0;
			return 0;
		}
		catch(Exception e)
		{
			return LuaDLL.toluaL_exception(L, e, o, "attempt to index BonusTime on a nil value");
		}
	}

	/// <summary>
	/// Int16 like StageNumber, unlike the Single BonusTime, so 2.5 stores 2.
	/// </summary>
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int set_BonusKillSB(IntPtr L)
	{
		object o = null;

		try
		{
			o = ToLua.ToObject(L, 1);
			FightParameter obj = (FightParameter)o;
			System.Int16 arg0 = (System.Int16)LuaDLL.luaL_checknumber(L, 2);
			obj.BonusKillSB = arg0;
			return 0;
		}
		catch(Exception e)
		{
			return LuaDLL.toluaL_exception(L, e, o, "attempt to index BonusKillSB on a nil value");
		}
	}

	/// <summary>
	/// Same Single narrowing as set_BonusTime.
	/// </summary>
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int set_LeftHpBfb(IntPtr L)
	{
		object o = null;

		try
		{
			o = ToLua.ToObject(L, 1);
			FightParameter obj = (FightParameter)o;
			System.Single arg0 = (float)LuaDLL.luaL_checknumber(L, 2);
			obj.LeftHpBfb = arg0;
			return 0;
		}
		catch(Exception e)
		{
			return LuaDLL.toluaL_exception(L, e, o, "attempt to index LeftHpBfb on a nil value");
		}
	}

	/// <summary>
	/// Stores into the member that Lua knows as RightBfb, with the same Single narrowing.
	/// </summary>
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int set_RightBfb(IntPtr L)
	{
		object o = null;

		try
		{
			o = ToLua.ToObject(L, 1);
			FightParameter obj = (FightParameter)o;
			System.Single arg0 = (float)LuaDLL.luaL_checknumber(L, 2);
			obj.RightBfb = arg0;
			return 0;
		}
		catch(Exception e)
		{
			return LuaDLL.toluaL_exception(L, e, o, "attempt to index RightBfb on a nil value");
		}
	}

	/// <summary>
	/// ToLua.CheckString reads slot 2 for Music. A value that fails its check, such as a table,
	/// raises a Lua error instead of being stored.
	/// </summary>
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int set_Music(IntPtr L)
	{
		object o = null;

		try
		{
			o = ToLua.ToObject(L, 1);
			FightParameter obj = (FightParameter)o;
			System.String arg0 = ToLua.CheckString(L, 2);
			obj.Music = arg0;
			return 0;
		}
		catch(Exception e)
		{
			return LuaDLL.toluaL_exception(L, e, o, "attempt to index Music on a nil value");
		}
	}

	/// <summary>
	/// The Int32 cast truncates toward zero like the Int16 setters, but the range widens to about
	/// ±2.1 billion, so 12.5 stores 12.
	/// </summary>
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int set_sceneID(IntPtr L)
	{
		object o = null;

		try
		{
			o = ToLua.ToObject(L, 1);
			FightParameter obj = (FightParameter)o;
			System.Int32 arg0 = (int)LuaDLL.luaL_checknumber(L, 2);
			obj.sceneID = arg0;
			return 0;
		}
		catch(Exception e)
		{
			return LuaDLL.toluaL_exception(L, e, o, "attempt to index sceneID on a nil value");
		}
	}

	/// <summary>
	/// Same enum rule as set_OWLeftZhenfaType, using FightType.
	/// </summary>
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int set_fightType(IntPtr L)
	{
		object o = null;

		try
		{
			o = ToLua.ToObject(L, 1);
			FightParameter obj = (FightParameter)o;
			FightType arg0 = (FightType)ToLua.CheckObject(L, 2, typeof(FightType));
			obj.fightType = arg0;
			return 0;
		}
		catch(Exception e)
		{
			return LuaDLL.toluaL_exception(L, e, o, "attempt to index fightType on a nil value");
		}
	}

	/// <summary>
	/// Int32 with truncation toward zero, like set_sceneID.
	/// </summary>
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int set_tuiguan_zhang(IntPtr L)
	{
		object o = null;

		try
		{
			o = ToLua.ToObject(L, 1);
			FightParameter obj = (FightParameter)o;
			System.Int32 arg0 = (int)LuaDLL.luaL_checknumber(L, 2);
			obj.tuiguan_zhang = arg0;
			return 0;
		}
		catch(Exception e)
		{
			return LuaDLL.toluaL_exception(L, e, o, "attempt to index tuiguan_zhang on a nil value");
		}
	}

	/// <summary>
	/// Same Int32 path as set_tuiguan_zhang.
	/// </summary>
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int set_tuiguan_jie(IntPtr L)
	{
		object o = null;

		try
		{
			o = ToLua.ToObject(L, 1);
			FightParameter obj = (FightParameter)o;
			System.Int32 arg0 = (int)LuaDLL.luaL_checknumber(L, 2);
			obj.tuiguan_jie = arg0;
			return 0;
		}
		catch(Exception e)
		{
			return LuaDLL.toluaL_exception(L, e, o, "attempt to index tuiguan_jie on a nil value");
		}
	}

	/// <summary>
	/// StageNumber is Int16, so values over 32767 don't fit even though similar counters here are
	/// Int32.
	/// </summary>
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int set_StageNumber(IntPtr L)
	{
		object o = null;

		try
		{
			o = ToLua.ToObject(L, 1);
			FightParameter obj = (FightParameter)o;
			System.Int16 arg0 = (System.Int16)LuaDLL.luaL_checknumber(L, 2);
			obj.StageNumber = arg0;
			return 0;
		}
		catch(Exception e)
		{
			return LuaDLL.toluaL_exception(L, e, o, "attempt to index StageNumber on a nil value");
		}
	}

	/// <summary>
	/// The four Modulus setters share the Single narrowing shown in set_BonusTime.
	/// </summary>
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int set_LeftSoldiersModulus(IntPtr L)
	{
		object o = null;

		try
		{
			o = ToLua.ToObject(L, 1);
			FightParameter obj = (FightParameter)o;
			System.Single arg0 = (float)LuaDLL.luaL_checknumber(L, 2);
			obj.LeftSoldiersModulus = arg0;
			return 0;
		}
		catch(Exception e)
		{
			return LuaDLL.toluaL_exception(L, e, o, "attempt to index LeftSoldiersModulus on a nil value");
		}
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int set_LeftHeroModulus(IntPtr L)
	{
		object o = null;

		try
		{
			o = ToLua.ToObject(L, 1);
			FightParameter obj = (FightParameter)o;
			System.Single arg0 = (float)LuaDLL.luaL_checknumber(L, 2);
			obj.LeftHeroModulus = arg0;
			return 0;
		}
		catch(Exception e)
		{
			return LuaDLL.toluaL_exception(L, e, o, "attempt to index LeftHeroModulus on a nil value");
		}
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int set_RightSoldiersModulus(IntPtr L)
	{
		object o = null;

		try
		{
			o = ToLua.ToObject(L, 1);
			FightParameter obj = (FightParameter)o;
			System.Single arg0 = (float)LuaDLL.luaL_checknumber(L, 2);
			obj.RightSoldiersModulus = arg0;
			return 0;
		}
		catch(Exception e)
		{
			return LuaDLL.toluaL_exception(L, e, o, "attempt to index RightSoldiersModulus on a nil value");
		}
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int set_RightHeroModulus(IntPtr L)
	{
		object o = null;

		try
		{
			o = ToLua.ToObject(L, 1);
			FightParameter obj = (FightParameter)o;
			System.Single arg0 = (float)LuaDLL.luaL_checknumber(L, 2);
			obj.RightHeroModulus = arg0;
			return 0;
		}
		catch(Exception e)
		{
			return LuaDLL.toluaL_exception(L, e, o, "attempt to index RightHeroModulus on a nil value");
		}
	}

	/// <summary>
	/// Int32 like set_sceneID, so a max HP written from Lua loses any fractional part.
	/// </summary>
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int set_EnemyKeyUnitMaxHP(IntPtr L)
	{
		object o = null;

		try
		{
			o = ToLua.ToObject(L, 1);
			FightParameter obj = (FightParameter)o;
			System.Int32 arg0 = (int)LuaDLL.luaL_checknumber(L, 2);
			obj.EnemyKeyUnitMaxHP = arg0;
			return 0;
		}
		catch(Exception e)
		{
			return LuaDLL.toluaL_exception(L, e, o, "attempt to index EnemyKeyUnitMaxHP on a nil value");
		}
	}

	/// <summary>
	/// Same Int32 truncation as set_EnemyKeyUnitMaxHP.
	/// </summary>
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int set_EnemyKeyUnitFID(IntPtr L)
	{
		object o = null;

		try
		{
			o = ToLua.ToObject(L, 1);
			FightParameter obj = (FightParameter)o;
			System.Int32 arg0 = (int)LuaDLL.luaL_checknumber(L, 2);
			obj.EnemyKeyUnitFID = arg0;
			return 0;
		}
		catch(Exception e)
		{
			return LuaDLL.toluaL_exception(L, e, o, "attempt to index EnemyKeyUnitFID on a nil value");
		}
	}

	/// <summary>
	/// FightTime is narrowed to Single like BonusTime.
	/// </summary>
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int set_FightTime(IntPtr L)
	{
		object o = null;

		try
		{
			o = ToLua.ToObject(L, 1);
			FightParameter obj = (FightParameter)o;
			System.Single arg0 = (float)LuaDLL.luaL_checknumber(L, 2);
			obj.FightTime = arg0;
			return 0;
		}
		catch(Exception e)
		{
			return LuaDLL.toluaL_exception(L, e, o, "attempt to index FightTime on a nil value");
		}
	}

	/// <summary>
	/// luaL_checkboolean accepts only true or false. Lua's looser truthiness doesn't apply here, so
	/// assigning 1 or nil raises an error rather than being read as a boolean.
	/// </summary>
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int set_PlayShadiAudio(IntPtr L)
	{
		object o = null;

		try
		{
			o = ToLua.ToObject(L, 1);
			FightParameter obj = (FightParameter)o;
			System.Boolean arg0 = LuaDLL.luaL_checkboolean(L, 2);
			obj.PlayShadiAudio = arg0;
			return 0;
		}
		catch(Exception e)
		{
			return LuaDLL.toluaL_exception(L, e, o, "attempt to index PlayShadiAudio on a nil value");
		}
	}

	/// <summary>
	/// Int32 truncation, as in set_sceneID.
	/// </summary>
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int set_LeftVCParam_KillSB(IntPtr L)
	{
		object o = null;

		try
		{
			o = ToLua.ToObject(L, 1);
			FightParameter obj = (FightParameter)o;
			System.Int32 arg0 = (int)LuaDLL.luaL_checknumber(L, 2);
			obj.LeftVCParam_KillSB = arg0;
			return 0;
		}
		catch(Exception e)
		{
			return LuaDLL.toluaL_exception(L, e, o, "attempt to index LeftVCParam_KillSB on a nil value");
		}
	}

	/// <summary>
	/// The mask is stored as the truncated Int32 from slot 2; no bits are altered here.
	/// </summary>
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int set_RightVictoryConditionMask(IntPtr L)
	{
		object o = null;

		try
		{
			o = ToLua.ToObject(L, 1);
			FightParameter obj = (FightParameter)o;
			System.Int32 arg0 = (int)LuaDLL.luaL_checknumber(L, 2);
			obj.RightVictoryConditionMask = arg0;
			return 0;
		}
		catch(Exception e)
		{
			return LuaDLL.toluaL_exception(L, e, o, "attempt to index RightVictoryConditionMask on a nil value");
		}
	}

	/// <summary>
	/// Same Int32 path as set_RightVictoryConditionMask, for the left side.
	/// </summary>
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int set_LeftVictoryConditionMask(IntPtr L)
	{
		object o = null;

		try
		{
			o = ToLua.ToObject(L, 1);
			FightParameter obj = (FightParameter)o;
			System.Int32 arg0 = (int)LuaDLL.luaL_checknumber(L, 2);
			obj.LeftVictoryConditionMask = arg0;
			return 0;
		}
		catch(Exception e)
		{
			return LuaDLL.toluaL_exception(L, e, o, "attempt to index LeftVictoryConditionMask on a nil value");
		}
	}

	/// <summary>
	/// Same rule as set_Squares: slot 2 must be a List&lt;FightNpcEvent&gt; object, not a Lua
	/// table.
	/// </summary>
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int set_NpcEvents(IntPtr L)
	{
		object o = null;

		try
		{
			o = ToLua.ToObject(L, 1);
			FightParameter obj = (FightParameter)o;
			System.Collections.Generic.List<FightNpcEvent> arg0 = (System.Collections.Generic.List<FightNpcEvent>)ToLua.CheckObject(L, 2, typeof(System.Collections.Generic.List<FightNpcEvent>));
			obj.NpcEvents = arg0;
			return 0;
		}
		catch(Exception e)
		{
			return LuaDLL.toluaL_exception(L, e, o, "attempt to index NpcEvents on a nil value");
		}
	}

	/// <summary>
	/// Reads slot 2 through ToLua.CheckString, like set_Music.
	/// </summary>
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int set_CameraPath(IntPtr L)
	{
		object o = null;

		try
		{
			o = ToLua.ToObject(L, 1);
			FightParameter obj = (FightParameter)o;
			System.String arg0 = ToLua.CheckString(L, 2);
			obj.CameraPath = arg0;
			return 0;
		}
		catch(Exception e)
		{
			return LuaDLL.toluaL_exception(L, e, o, "attempt to index CameraPath on a nil value");
		}
	}

	/// <summary>
	/// Only true or false is accepted, as in set_PlayShadiAudio.
	/// </summary>
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int set_IsFastCalculation(IntPtr L)
	{
		object o = null;

		try
		{
			o = ToLua.ToObject(L, 1);
			FightParameter obj = (FightParameter)o;
			System.Boolean arg0 = LuaDLL.luaL_checkboolean(L, 2);
			obj.IsFastCalculation = arg0;
			return 0;
		}
		catch(Exception e)
		{
			return LuaDLL.toluaL_exception(L, e, o, "attempt to index IsFastCalculation on a nil value");
		}
	}

	/// <summary>
	/// Last setter; it matches set_LeftVCParam_KillSB for the right side.
	/// </summary>
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int set_RightVCParam_KillSB(IntPtr L)
	{
		object o = null;

		try
		{
			o = ToLua.ToObject(L, 1);
			FightParameter obj = (FightParameter)o;
			System.Int32 arg0 = (int)LuaDLL.luaL_checknumber(L, 2);
			obj.RightVCParam_KillSB = arg0;
			return 0;
		}
		catch(Exception e)
		{
			return LuaDLL.toluaL_exception(L, e, o, "attempt to index RightVCParam_KillSB on a nil value");
		}
	}
}

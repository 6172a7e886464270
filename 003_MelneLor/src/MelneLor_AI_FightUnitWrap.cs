/*
 * Lets Lua scripts drive a fight unit's combat actions and read or change its stats through ToLua.
 * Register is called once with a LuaState to build the Lua-side class for AI_FightUnit, with
 * AI_Object as its base type, and maps each Lua name to one of the static callbacks below. The Lua
 * runtime then calls those callbacks with a raw state pointer. Method callbacks check the argument
 * count, convert each stack slot to a C# value and forward to the unit. Property callbacks follow
 * the getter and setter convention, with the object at index 1 and the new value at index 2. Every
 * callback wraps its work in a try and turns any managed exception into a Lua error, so no
 * exception reaches the native caller.
 */
using System;
using UnityEngine;
using System.Collections.Generic;
using LuaInterface;
using MelneLor;

/// <summary>
/// Binds MelneLor.AI_FightUnit for Lua. Each callback reads its arguments from the Lua stack, calls
/// into the unit and pushes any results. It returns how many values it pushed. The unit itself is
/// argument 1 in every callback except the two static calls.
/// </summary>
public class MelneLor_AI_FightUnitWrap
{
	/// <summary>
	/// Registration must happen between BeginClass and EndClass, in that order. BeginClass opens
	/// the class for AI_FightUnit and records AI_Object as its base type, and EndClass closes it.
	/// RegFunction entries become methods callable from Lua. RegVar pairs a getter with a setter,
	/// and a null setter leaves that field read-only from Lua.
	/// </summary>
	public static void Register(LuaState L)
	{
		L.BeginClass(typeof(MelneLor.AI_FightUnit), typeof(AI_Object), "AI_FightUnit");
		L.RegFunction("GeneratePiaoxueType", GeneratePiaoxueType);
		L.RegFunction("Lost_HP", Lost_HP);
		L.RegFunction("Add_HP", Add_HP);
		L.RegFunction("DoEscape", DoEscape);
		L.RegFunction("CheckEnemy", CheckEnemy);
		L.RegFunction("SetOwnerGrid", SetOwnerGrid);
		L.RegFunction("GetWorldPos", GetWorldPos);
		L.RegFunction("SetGridObjFast", SetGridObjFast);
		L.RegFunction("SetGridObj", SetGridObj);
		L.RegFunction("AddToFindEnemy", AddToFindEnemy);
		L.RegFunction("DoReadyEnter", DoReadyEnter);
		L.RegFunction("AddCacheSkill", AddCacheSkill);
		L.RegFunction("GetCehouGrids", GetCehouGrids);
		L.RegFunction("CreateShifaFX", CreateShifaFX);
		L.RegFunction("CreateShapeTrack", CreateShapeTrack);
		L.RegFunction("CreateEffectTrack", CreateEffectTrack);
		L.RegFunction("MoveTo", MoveTo);
		L.RegFunction("GetOwnerGrid", GetOwnerGrid);
		L.RegFunction("OnAttrChanged", OnAttrChanged);
		L.RegFunction("SkillID2Index", SkillID2Index);
		L.RegFunction("GetSkillAtk", GetSkillAtk);
		L.RegFunction("SetContextFindEnemyUnit", SetContextFindEnemyUnit);
		L.RegFunction("IsInContextFindEnemy", IsInContextFindEnemy);
		L.RegFunction("FindEnemy", FindEnemy);
		L.RegFunction("DoAI", DoAI);
		L.RegFunction("Wait", Wait);
		L.RegFunction("HitMe", HitMe);
		L.RegFunction("PlayHitAction", PlayHitAction);
		L.RegFunction("SwapJinYuan", SwapJinYuan);
		L.RegFunction("MountActor", MountActor);
		// The __tostring metamethod is bound to ToLua's shared converter, so tostring on a unit in
		// Lua goes through the generic object-to-string path rather than a callback in this class.
		L.RegFunction("__tostring", ToLua.op_ToString);
		// The first nine variables, down to IsFirstMove, all have setters. Assigning one from Lua
		// writes straight into the unit through the matching set_ callback.
		L.RegVar("XianzhiHpMaxBfb", get_XianzhiHpMaxBfb, set_XianzhiHpMaxBfb);
		L.RegVar("IsInFindEnemyQueue", get_IsInFindEnemyQueue, set_IsInFindEnemyQueue);
		// _st and st are separate entries that both carry a HeroST. _st reads and writes the
		// unit's _state member, while st goes through State.
		L.RegVar("_st", get__st, set__st);
		// Some Lua names differ from the C# member they reach: dirx and dirz map to DirX and DirZ,
		// IsDie to IsDead, ExsitCacheSkill (spelled as registered) to ExistCacheSkill, and
		// ownerGrid to OwnerGrid. Lua scripts must use the registered spelling.
		L.RegVar("dirx", get_dirx, set_dirx);
		L.RegVar("dirz", get_dirz, set_dirz);
		L.RegVar("OwnerArmySquare", get_OwnerArmySquare, set_OwnerArmySquare);
		L.RegVar("IsJinshenModel", get_IsJinshenModel, set_IsJinshenModel);
		L.RegVar("IndentPos", get_IndentPos, set_IndentPos);
		L.RegVar("IsFirstMove", get_IsFirstMove, set_IsFirstMove);
		// From here on, most entries pass null as setter and so are read-only in Lua. The only
		// later entries that accept assignment are st, Enemy and CurrHP.
		L.RegVar("ExsitCacheSkill", get_ExsitCacheSkill, null);
		L.RegVar("IsMelee", get_IsMelee, null);
		L.RegVar("IsDie", get_IsDie, null);
		L.RegVar("IsEnemyValid", get_IsEnemyValid, null);
		L.RegVar("st", get_st, set_st);
		L.RegVar("ownerGrid", get_ownerGrid, null);
		L.RegVar("Enemy", get_Enemy, set_Enemy);
		L.RegVar("WaitTime", get_WaitTime, null);
		L.RegVar("ActionsLimit", get_ActionsLimit, null);
		L.RegVar("OwnerBattlefield", get_OwnerBattlefield, null);
		L.RegVar("DataID", get_DataID, null);
		L.RegVar("Flag", get_Flag, null);
		L.RegVar("UnitType", get_UnitType, null);
		L.RegVar("AtkRange", get_AtkRange, null);
		L.RegVar("FinalSpeed", get_FinalSpeed, null);
		// FinalMaxHP, FinalSpeed, FinalBishaGL and FinalNu arrive in Lua as plain numbers. MaxHP,
		// Speed and the other stat names further down hand back attribute objects instead.
		L.RegVar("FinalMaxHP", get_FinalMaxHP, null);
		L.RegVar("FinalBishaGL", get_FinalBishaGL, null);
		L.RegVar("FinalNu", get_FinalNu, null);
		// BishaSkills and SkillObjs give Skill arrays, which Lua can pass back as the first
		// argument of the static SkillID2Index.
		L.RegVar("BishaSkills", get_BishaSkills, null);
		L.RegVar("SkillObjs", get_SkillObjs, null);
		L.RegVar("JinshenSkill", get_JinshenSkill, null);
		L.RegVar("ModelRange", get_ModelRange, null);
		L.RegVar("SkillAtks", get_SkillAtks, null);
		L.RegVar("SkillLevels", get_SkillLevels, null);
		L.RegVar("SuperSkillCountWeight", get_SuperSkillCountWeight, null);
		L.RegVar("Level", get_Level, null);
		L.RegVar("Speed", get_Speed, null);
		L.RegVar("MaxHP", get_MaxHP, null);
		L.RegVar("Wugong", get_Wugong, null);
		L.RegVar("Fagong", get_Fagong, null);
		L.RegVar("Fafang", get_Fafang, null);
		L.RegVar("Tipo", get_Tipo, null);
		L.RegVar("Wuli", get_Wuli, null);
		L.RegVar("Zhili", get_Zhili, null);
		L.RegVar("Tongshuai", get_Tongshuai, null);
		L.RegVar("NengliangHuifu", get_NengliangHuifu, null);
		L.RegVar("HPHuifu", get_HPHuifu, null);
		L.RegVar("Nu", get_Nu, null);
		L.RegVar("Wufang", get_Wufang, null);
		L.RegVar("AddFYL", get_AddFYL, null);
		L.RegVar("AddBSGL", get_AddBSGL, null);
		L.RegVar("ID", get_ID, null);
		L.RegVar("JinshenSkillID", get_JinshenSkillID, null);
		L.RegVar("EffectBuffManage", get_EffectBuffManage, null);
		// CurrHP is the last registered entry and one of the few writable stats. Its setter
		// truncates the incoming Lua number to int.
		L.RegVar("CurrHP", get_CurrHP, set_CurrHP);
		L.EndClass();
	}
	
	/// <summary>
	/// A static call, so slot 1 holds a Skill rather than a unit. Exactly two values are required,
	/// a Skill and then a SkillEffect. The single result is the PiaoXueType that
	/// AI_FightUnit.GeneratePiaoxueType computes from them, pushed through ToLua.Push.
	/// </summary>
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	private static int GeneratePiaoxueType(IntPtr L)
	{
		try
		{
			// CheckArgsCount raises a Lua error when the stack holds any other number of values.
			// Callers must supply both arguments; neither can be left out.
			ToLua.CheckArgsCount(L, 2);
			Skill a1 = (Skill)ToLua.CheckObject<Skill>(L, 1);
			SkillEffect a2 = (SkillEffect)ToLua.CheckObject<SkillEffect>(L, 2);
			PiaoXueType o = AI_FightUnit.GeneratePiaoxueType(a1, a2);
			ToLua.Push(L, o);
			return 1;
		}
		catch (Exception e)
		{
			// toluaL_exception converts the managed exception into a Lua error, and its return
			// value becomes this callback's result.
			return LuaDLL.toluaL_exception(L, e);
		}
	}
	
	/// <summary>
	/// Expects seven values in this order: the damaged unit, the HP amount, the source unit, a
	/// DieEffect, a miss flag, a PiaoXueType and a hit rate. Nothing is returned to Lua. With colon
	/// syntax, unit:Lost_HP(120, src, die, true, tips, 80) supplies all seven, because the unit
	/// counts as the first.
	/// </summary>
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	private static int Lost_HP(IntPtr L)
	{
		try
		{
			ToLua.CheckArgsCount(L, 7);
			AI_FightUnit ai_FightUnit = (AI_FightUnit)ToLua.CheckObject<AI_FightUnit>(L, 1);
			// The cast to int drops any fraction toward zero, so 99.9 arrives as 99 and -0.5 as 0.
			int hp = (int)LuaDLL.luaL_checknumber(L, 2);
			AI_FightUnit src = (AI_FightUnit)ToLua.CheckObject<AI_FightUnit>(L, 3);
			// DieEffect and PiaoXueType are checked with the Type overload of CheckObject. A value
			// of another type raises a Lua error here.
			DieEffect dieEffect = (DieEffect)ToLua.CheckObject(L, 4, typeof(DieEffect));
			bool mayMiss = LuaDLL.luaL_checkboolean(L, 5);
			PiaoXueType tipsType = (PiaoXueType)ToLua.CheckObject(L, 6, typeof(PiaoXueType));
			// hitrate is narrowed to byte, so it has to lie between 0 and 255. The fraction is
			// dropped, so 80.6 becomes 80. A value outside that range has no defined byte result
			// under C#'s unchecked conversion.
			byte hitrate = (byte)LuaDLL.luaL_checknumber(L, 7);
			// Every argument is converted before this call, so a bad value in any slot raises the
			// error while the unit's HP is still untouched.
			ai_FightUnit.Lost_HP(hp, src, dieEffect, mayMiss, tipsType, hitrate);
			return 0;
		}
		catch (Exception e)
		{
			return LuaDLL.toluaL_exception(L, e);
		}
	}
	
	/// <summary>
	/// Overloaded by stack size. Four values call Add_HP with allowMaxHP forced to true, five pass
	/// the fifth value through, and any other count raises the invalid-arguments error. For
	/// example, unit:Add_HP(buffer, 30, true) puts four values on the stack, the unit plus three,
	/// and so takes the defaulting branch.
	/// </summary>
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	private static int Add_HP(IntPtr L)
	{
		// result is assigned on every path and returned once after the try, so both branches and
		// the catch share a single exit.
		int result;
		try
		{
			// lua_gettop gives the number of values on the stack. For a method call made with
			// colon syntax, that count includes the unit itself.
			int num = LuaDLL.lua_gettop(L);
			if (num != 4)
			{
				if (num != 5)
				{
					// Any count other than four or five ends here, and a Lua error is raised with
					// this message naming the method.
					result = LuaDLL.luaL_throw(L, "invalid arguments to method: MelneLor.AI_FightUnit.Add_HP");
				}
				else
				{
					AI_FightUnit ai_FightUnit = (AI_FightUnit)ToLua.CheckObject<AI_FightUnit>(L, 1);
					AI_FightUnit addBuffUnit = (AI_FightUnit)ToLua.CheckObject<AI_FightUnit>(L, 2);
					// The amount is truncated to int, exactly as in the four-argument branch, so
					// 12.8 adds 12.
					int addHP = (int)LuaDLL.luaL_checknumber(L, 3);
					bool changeCurrHP = LuaDLL.luaL_checkboolean(L, 4);
					bool allowMaxHP = LuaDLL.luaL_checkboolean(L, 5);
					ai_FightUnit.Add_HP(addBuffUnit, addHP, changeCurrHP, allowMaxHP);
					result = 0;
				}
			}
			else
			{
				AI_FightUnit ai_FightUnit2 = (AI_FightUnit)ToLua.CheckObject<AI_FightUnit>(L, 1);
				AI_FightUnit addBuffUnit2 = (AI_FightUnit)ToLua.CheckObject<AI_FightUnit>(L, 2);
				int addHP = (int)LuaDLL.luaL_checknumber(L, 3);
				bool changeCurrHP2 = LuaDLL.luaL_checkboolean(L, 4);
				// With no fifth value the call passes true for allowMaxHP. A caller that needs
				// false has to supply all five values.
				ai_FightUnit2.Add_HP(addBuffUnit2, addHP, changeCurrHP2, true);
				result = 0;
			}
		}
		catch (Exception e)
		{
			result = LuaDLL.toluaL_exception(L, e);
		}
		return result;
	}
	
	/// <summary>
	/// Five values: the unit that escapes, held here in a variable named target, then the source
	/// unit, a direction number, an alert flag and a crossing time. Both numbers are narrowed from
	/// Lua's double to float. No results are pushed.
	/// </summary>
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	private static int DoEscape(IntPtr L)
	{
		try
		{
			ToLua.CheckArgsCount(L, 5);
			AI_FightUnit target = (AI_FightUnit)ToLua.CheckObject<AI_FightUnit>(L, 1);
			AI_FightUnit src = (AI_FightUnit)ToLua.CheckObject<AI_FightUnit>(L, 2);
			float targetDir = (float)LuaDLL.luaL_checknumber(L, 3);
			bool showalert = LuaDLL.luaL_checkboolean(L, 4);
			float crossTime = (float)LuaDLL.luaL_checknumber(L, 5);
			target.DoEscape(src, targetDir, showalert, crossTime);
			return 0;
		}
		catch (Exception e)
		{
			return LuaDLL.toluaL_exception(L, e);
		}
	}
	
	/// <summary>
	/// Takes the unit and a UnitShape and returns the unit's verdict as a Lua boolean, so the
	/// script always sees true or false, never nil.
	/// </summary>
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	private static int CheckEnemy(IntPtr L)
	{
		try
		{
			ToLua.CheckArgsCount(L, 2);
			AI_FightUnit ai_FightUnit = (AI_FightUnit)ToLua.CheckObject<AI_FightUnit>(L, 1);
			UnitShape t = (UnitShape)ToLua.CheckObject<UnitShape>(L, 2);
			bool b = ai_FightUnit.CheckEnemy(t);
			LuaDLL.lua_pushboolean(L, b);
			return 1;
		}
		catch (Exception e)
		{
			return LuaDLL.toluaL_exception(L, e);
		}
	}
	
	/// <summary>
	/// Assigns a FightGrid, held in a variable named task, together with worldX and centerOffset,
	/// both narrowed to float. Slot 2 must hold a FightGrid, or CheckObject raises a Lua error
	/// before the unit is touched.
	/// </summary>
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	private static int SetOwnerGrid(IntPtr L)
	{
		try
		{
			ToLua.CheckArgsCount(L, 4);
			AI_FightUnit ai_FightUnit = (AI_FightUnit)ToLua.CheckObject<AI_FightUnit>(L, 1);
			FightGrid task = (FightGrid)ToLua.CheckObject<FightGrid>(L, 2);
			float worldX = (float)LuaDLL.luaL_checknumber(L, 3);
			float centerOffset = (float)LuaDLL.luaL_checknumber(L, 4);
			ai_FightUnit.SetOwnerGrid(task, worldX, centerOffset);
			return 0;
		}
		catch (Exception e)
		{
			return LuaDLL.toluaL_exception(L, e);
		}
	}
	
	/// <summary>
	/// Turns the unit's two out parameters into two Lua return values. GetWorldPos fills x and z
	/// from centerOffset, and they are pushed x first, so a script's multiple assignment receives x
	/// then z.
	/// </summary>
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	private static int GetWorldPos(IntPtr L)
	{
		try
		{
			ToLua.CheckArgsCount(L, 4);
			AI_FightUnit ai_FightUnit = (AI_FightUnit)ToLua.CheckObject<AI_FightUnit>(L, 1);
			float centerOffset = (float)LuaDLL.luaL_checknumber(L, 2);
			float x;
			float z;
			ai_FightUnit.GetWorldPos(centerOffset, out x, out z);
			// Each float is widened to double for lua_pushnumber. Float to double is exact, so the
			// pushed coordinates match the values computed in C#.
			LuaDLL.lua_pushnumber(L, (double)x);
			LuaDLL.lua_pushnumber(L, (double)z);
			return 2;
		}
		catch (Exception e)
		{
			return LuaDLL.toluaL_exception(L, e);
		}
	}
	
	/// <summary>
	/// Hands a second AI_FightUnit to the unit's SetGridObjFast. Both slots must hold AI_FightUnit
	/// objects, and nothing is returned.
	/// </summary>
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	private static int SetGridObjFast(IntPtr L)
	{
		try
		{
			ToLua.CheckArgsCount(L, 2);
			AI_FightUnit ai_FightUnit = (AI_FightUnit)ToLua.CheckObject<AI_FightUnit>(L, 1);
			AI_FightUnit ai_FightUnit2 = (AI_FightUnit)ToLua.CheckObject<AI_FightUnit>(L, 2);
			ai_FightUnit.SetGridObjFast(ai_FightUnit2);
			return 0;
		}
		catch (Exception e)
		{
			return LuaDLL.toluaL_exception(L, e);
		}
	}
	
	/// <summary>
	/// Like SetGridObjFast, but it also takes a boolean third value and passes the unit's boolean
	/// result back to Lua. The second value, although named grid, is checked as an AI_FightUnit.
	/// </summary>
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	private static int SetGridObj(IntPtr L)
	{
		try
		{
			ToLua.CheckArgsCount(L, 3);
			AI_FightUnit ai_FightUnit = (AI_FightUnit)ToLua.CheckObject<AI_FightUnit>(L, 1);
			AI_FightUnit grid = (AI_FightUnit)ToLua.CheckObject<AI_FightUnit>(L, 2);
			bool b = LuaDLL.luaL_checkboolean(L, 3);
			bool b2 = ai_FightUnit.SetGridObj(grid, b);
			LuaDLL.lua_pushboolean(L, b2);
			return 1;
		}
		catch (Exception e)
		{
			return LuaDLL.toluaL_exception(L, e);
		}
	}
	
	/// <summary>
	/// Takes only the unit and forwards to AddToFindEnemy. This callback does not itself read or
	/// write the IsInFindEnemyQueue flag, which Lua can reach separately through its own variable.
	/// </summary>
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	private static int AddToFindEnemy(IntPtr L)
	{
		try
		{
			ToLua.CheckArgsCount(L, 1);
			AI_FightUnit ai_FightUnit = (AI_FightUnit)ToLua.CheckObject<AI_FightUnit>(L, 1);
			ai_FightUnit.AddToFindEnemy();
			return 0;
		}
		catch (Exception e)
		{
			return LuaDLL.toluaL_exception(L, e);
		}
	}
	
	/// <summary>
	/// The delay in seconds comes first, narrowed to float, followed by a UnitShape. MountActor
	/// uses the same delay-then-object order with a DrawActorBase in place of the shape.
	/// </summary>
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	private static int DoReadyEnter(IntPtr L)
	{
		try
		{
			ToLua.CheckArgsCount(L, 3);
			AI_FightUnit ai_FightUnit = (AI_FightUnit)ToLua.CheckObject<AI_FightUnit>(L, 1);
			float delaySecs = (float)LuaDLL.luaL_checknumber(L, 2);
			UnitShape t = (UnitShape)ToLua.CheckObject<UnitShape>(L, 3);
			ai_FightUnit.DoReadyEnter(delaySecs, t);
			return 0;
		}
		catch (Exception e)
		{
			return LuaDLL.toluaL_exception(L, e);
		}
	}
	
	/// <summary>
	/// Forwards a Skill and two booleans, bishaSkill and then isbish, in stack order. Both flags
	/// are plain booleans, so swapping them in a Lua call raises no error; it passes them to the
	/// wrong parameters instead. Lua can read ExsitCacheSkill, bound to the unit's ExistCacheSkill.
	/// </summary>
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	private static int AddCacheSkill(IntPtr L)
	{
		try
		{
			ToLua.CheckArgsCount(L, 4);
			AI_FightUnit ai_FightUnit = (AI_FightUnit)ToLua.CheckObject<AI_FightUnit>(L, 1);
			Skill skill = (Skill)ToLua.CheckObject<Skill>(L, 2);
			bool bishaSkill = LuaDLL.luaL_checkboolean(L, 3);
			bool isbish = LuaDLL.luaL_checkboolean(L, 4);
			ai_FightUnit.AddCacheSkill(skill, bishaSkill, isbish);
			return 0;
		}
		catch (Exception e)
		{
			return LuaDLL.toluaL_exception(L, e);
		}
	}
	
	/// <summary>
	/// Collects three FightGrids through out parameters and pushes them in the order t, t2, t3. Lua
	/// receives three results in that order.
	/// </summary>
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	private static int GetCehouGrids(IntPtr L)
	{
		try
		{
			ToLua.CheckArgsCount(L, 4);
			AI_FightUnit ai_FightUnit = (AI_FightUnit)ToLua.CheckObject<AI_FightUnit>(L, 1);
			FightGrid t;
			FightGrid t2;
			FightGrid t3;
			ai_FightUnit.GetCehouGrids(out t, out t2, out t3);
			ToLua.PushObject(L, t);
			ToLua.PushObject(L, t2);
			ToLua.PushObject(L, t3);
			return 3;
		}
		catch (Exception e)
		{
			return LuaDLL.toluaL_exception(L, e);
		}
	}
	
	/// <summary>
	/// Forwards one AudioFxInfo to the unit. A value of another type in slot 2 raises a Lua error
	/// before the effect call.
	/// </summary>
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	private static int CreateShifaFX(IntPtr L)
	{
		try
		{
			ToLua.CheckArgsCount(L, 2);
			AI_FightUnit ai_FightUnit = (AI_FightUnit)ToLua.CheckObject<AI_FightUnit>(L, 1);
			AudioFxInfo fx = (AudioFxInfo)ToLua.CheckObject<AudioFxInfo>(L, 2);
			ai_FightUnit.CreateShifaFX(fx);
			return 0;
		}
		catch (Exception e)
		{
			return LuaDLL.toluaL_exception(L, e);
		}
	}
	
	/// <summary>
	/// Slot 3 is checked against List&lt;SkillRangeArea&gt; with the Type-based CheckObject, so
	/// only an object of that list type passes. TrackInfo comes first, in slot 2.
	/// </summary>
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	private static int CreateShapeTrack(IntPtr L)
	{
		try
		{
			ToLua.CheckArgsCount(L, 3);
			AI_FightUnit ai_FightUnit = (AI_FightUnit)ToLua.CheckObject<AI_FightUnit>(L, 1);
			TrackInfo info = (TrackInfo)ToLua.CheckObject<TrackInfo>(L, 2);
			List<SkillRangeArea> paths = (List<SkillRangeArea>)ToLua.CheckObject(L, 3, typeof(List<SkillRangeArea>));
			ai_FightUnit.CreateShapeTrack(info, paths);
			return 0;
		}
		catch (Exception e)
		{
			return LuaDLL.toluaL_exception(L, e);
		}
	}
	
	/// <summary>
	/// Same layout as CreateShapeTrack, with the TrackInfo in slot 2, but the path list in slot 3
	/// must be a List&lt;EffectTarget&gt;.
	/// </summary>
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	private static int CreateEffectTrack(IntPtr L)
	{
		try
		{
			ToLua.CheckArgsCount(L, 3);
			AI_FightUnit ai_FightUnit = (AI_FightUnit)ToLua.CheckObject<AI_FightUnit>(L, 1);
			TrackInfo info = (TrackInfo)ToLua.CheckObject<TrackInfo>(L, 2);
			List<EffectTarget> paths = (List<EffectTarget>)ToLua.CheckObject(L, 3, typeof(List<EffectTarget>));
			ai_FightUnit.CreateEffectTrack(info, paths);
			return 0;
		}
		catch (Exception e)
		{
			return LuaDLL.toluaL_exception(L, e);
		}
	}
	
	/// <summary>
	/// Takes a FightGrid, a destination UnitShape and a List&lt;DrawActorBase&gt; in that order.
	/// The float returned by the unit's MoveTo is widened to a Lua number as the single result.
	/// </summary>
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	private static int MoveTo(IntPtr L)
	{
		try
		{
			ToLua.CheckArgsCount(L, 4);
			AI_FightUnit ai_FightUnit = (AI_FightUnit)ToLua.CheckObject<AI_FightUnit>(L, 1);
			FightGrid task = (FightGrid)ToLua.CheckObject<FightGrid>(L, 2);
			UnitShape end = (UnitShape)ToLua.CheckObject<UnitShape>(L, 3);
			List<DrawActorBase> velocityPieces = (List<DrawActorBase>)ToLua.CheckObject(L, 4, typeof(List<DrawActorBase>));
			float d = ai_FightUnit.MoveTo(task, end, velocityPieces);
			LuaDLL.lua_pushnumber(L, (double)d);
			return 1;
		}
		catch (Exception e)
		{
			return LuaDLL.toluaL_exception(L, e);
		}
	}
	
	/// <summary>
	/// Method form of a grid lookup. This calls GetOwnerGrid, while the read-only ownerGrid
	/// variable reads the OwnerGrid property, so the two go through different members of the unit.
	/// </summary>
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	private static int GetOwnerGrid(IntPtr L)
	{
		try
		{
			ToLua.CheckArgsCount(L, 1);
			AI_FightUnit ai_FightUnit = (AI_FightUnit)ToLua.CheckObject<AI_FightUnit>(L, 1);
			FightGrid o = ai_FightUnit.GetOwnerGrid();
			ToLua.PushObject(L, o);
			return 1;
		}
		catch (Exception e)
		{
			return LuaDLL.toluaL_exception(L, e);
		}
	}
	
	/// <summary>
	/// Takes only the unit and calls OnAttrChanged. None of the set_ callbacks in this class call
	/// it; they only assign the member.
	/// </summary>
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	private static int OnAttrChanged(IntPtr L)
	{
		try
		{
			ToLua.CheckArgsCount(L, 1);
			AI_FightUnit ai_FightUnit = (AI_FightUnit)ToLua.CheckObject<AI_FightUnit>(L, 1);
			ai_FightUnit.OnAttrChanged();
			return 0;
		}
		catch (Exception e)
		{
			return LuaDLL.toluaL_exception(L, e);
		}
	}
	
	/// <summary>
	/// A static lookup. Slot 1 is a Skill array converted by CheckObjectArray, and slots 2 and 3
	/// are num and id, both truncated to int. The index returned by AI_FightUnit.SkillID2Index is
	/// pushed as a Lua integer.
	/// </summary>
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	private static int SkillID2Index(IntPtr L)
	{
		try
		{
			ToLua.CheckArgsCount(L, 3);
			Skill[] skills = ToLua.CheckObjectArray<Skill>(L, 1);
			int num = (int)LuaDLL.luaL_checknumber(L, 2);
			int id = (int)LuaDLL.luaL_checknumber(L, 3);
			int i = AI_FightUnit.SkillID2Index(skills, num, id);
			LuaDLL.lua_pushinteger(L, i);
			return 1;
		}
		catch (Exception e)
		{
			return LuaDLL.toluaL_exception(L, e);
		}
	}
	
	/// <summary>
	/// The level is truncated to int before the lookup, so 2.7 asks for level 2. The string result
	/// is pushed with lua_pushstring.
	/// </summary>
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	private static int GetSkillAtk(IntPtr L)
	{
		try
		{
			ToLua.CheckArgsCount(L, 2);
			AI_FightUnit ai_FightUnit = (AI_FightUnit)ToLua.CheckObject<AI_FightUnit>(L, 1);
			int level = (int)LuaDLL.luaL_checknumber(L, 2);
			string skillAtk = ai_FightUnit.GetSkillAtk(level);
			LuaDLL.lua_pushstring(L, skillAtk);
			return 1;
		}
		catch (Exception e)
		{
			return LuaDLL.toluaL_exception(L, e);
		}
	}
	
	/// <summary>
	/// Passes a second AI_FightUnit, named enemy, to the unit. Both slots must hold AI_FightUnit
	/// objects, and nothing is returned.
	/// </summary>
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	private static int SetContextFindEnemyUnit(IntPtr L)
	{
		try
		{
			ToLua.CheckArgsCount(L, 2);
			AI_FightUnit ai_FightUnit = (AI_FightUnit)ToLua.CheckObject<AI_FightUnit>(L, 1);
			AI_FightUnit enemy = (AI_FightUnit)ToLua.CheckObject<AI_FightUnit>(L, 2);
			ai_FightUnit.SetContextFindEnemyUnit(enemy);
			return 0;
		}
		catch (Exception e)
		{
			return LuaDLL.toluaL_exception(L, e);
		}
	}
	
	/// <summary>
	/// Takes the unit and another AI_FightUnit and returns the unit's boolean answer for that input
	/// as a Lua boolean.
	/// </summary>
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	private static int IsInContextFindEnemy(IntPtr L)
	{
		try
		{
			ToLua.CheckArgsCount(L, 2);
			AI_FightUnit ai_FightUnit = (AI_FightUnit)ToLua.CheckObject<AI_FightUnit>(L, 1);
			AI_FightUnit input = (AI_FightUnit)ToLua.CheckObject<AI_FightUnit>(L, 2);
			bool b = ai_FightUnit.IsInContextFindEnemy(input);
			LuaDLL.lua_pushboolean(L, b);
			return 1;
		}
		catch (Exception e)
		{
			return LuaDLL.toluaL_exception(L, e);
		}
	}
	
	/// <summary>
	/// mayByPass is the only input besides the unit. The AI_FightUnit that FindEnemy returns is
	/// pushed with PushObject as the single result. This callback does not store it into Enemy; Lua
	/// can do that through the writable Enemy variable.
	/// </summary>
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	private static int FindEnemy(IntPtr L)
	{
		try
		{
			ToLua.CheckArgsCount(L, 2);
			AI_FightUnit ai_FightUnit = (AI_FightUnit)ToLua.CheckObject<AI_FightUnit>(L, 1);
			bool mayByPass = LuaDLL.luaL_checkboolean(L, 2);
			AI_FightUnit o = ai_FightUnit.FindEnemy(mayByPass);
			ToLua.PushObject(L, o);
			return 1;
		}
		catch (Exception e)
		{
			return LuaDLL.toluaL_exception(L, e);
		}
	}
	
	/// <summary>
	/// Runs the unit's DoAI with no further arguments and returns nothing. An exception thrown
	/// inside reaches Lua as an error instead of unwinding into native code.
	/// </summary>
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	private static int DoAI(IntPtr L)
	{
		try
		{
			ToLua.CheckArgsCount(L, 1);
			AI_FightUnit ai_FightUnit = (AI_FightUnit)ToLua.CheckObject<AI_FightUnit>(L, 1);
			ai_FightUnit.DoAI();
			return 0;
		}
		catch (Exception e)
		{
			return LuaDLL.toluaL_exception(L, e);
		}
	}
	
	/// <summary>
	/// The time is narrowed from double to float before it reaches the unit's Wait. The read-only
	/// WaitTime variable is a separate getter, and this callback does not read it.
	/// </summary>
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	private static int Wait(IntPtr L)
	{
		try
		{
			ToLua.CheckArgsCount(L, 2);
			AI_FightUnit ai_FightUnit = (AI_FightUnit)ToLua.CheckObject<AI_FightUnit>(L, 1);
			float time = (float)LuaDLL.luaL_checknumber(L, 2);
			ai_FightUnit.Wait(time);
			return 0;
		}
		catch (Exception e)
		{
			return LuaDLL.toluaL_exception(L, e);
		}
	}
	
	/// <summary>
	/// Passes another AI_FightUnit, named input, to the unit's HitMe. Both slots are type-checked,
	/// and nothing is pushed.
	/// </summary>
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	private static int HitMe(IntPtr L)
	{
		try
		{
			ToLua.CheckArgsCount(L, 2);
			AI_FightUnit ai_FightUnit = (AI_FightUnit)ToLua.CheckObject<AI_FightUnit>(L, 1);
			AI_FightUnit input = (AI_FightUnit)ToLua.CheckObject<AI_FightUnit>(L, 2);
			ai_FightUnit.HitMe(input);
			return 0;
		}
		catch (Exception e)
		{
			return LuaDLL.toluaL_exception(L, e);
		}
	}
	
	/// <summary>
	/// Slot 2 is read as a string through CheckString, and slots 3 and 4 are time and timeFreg,
	/// both narrowed to float. Four values in all, counting the unit.
	/// </summary>
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	private static int PlayHitAction(IntPtr L)
	{
		try
		{
			ToLua.CheckArgsCount(L, 4);
			AI_FightUnit ai_FightUnit = (AI_FightUnit)ToLua.CheckObject<AI_FightUnit>(L, 1);
			string input = ToLua.CheckString(L, 2);
			float time = (float)LuaDLL.luaL_checknumber(L, 3);
			float timeFreg = (float)LuaDLL.luaL_checknumber(L, 4);
			ai_FightUnit.PlayHitAction(input, time, timeFreg);
			return 0;
		}
		catch (Exception e)
		{
			return LuaDLL.toluaL_exception(L, e);
		}
	}
	
	/// <summary>
	/// Takes a single boolean after the unit. luaL_checkboolean rejects a value of another Lua type
	/// with an error, so nil does not pass as false.
	/// </summary>
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	private static int SwapJinYuan(IntPtr L)
	{
		try
		{
			ToLua.CheckArgsCount(L, 2);
			AI_FightUnit ai_FightUnit = (AI_FightUnit)ToLua.CheckObject<AI_FightUnit>(L, 1);
			bool input = LuaDLL.luaL_checkboolean(L, 2);
			ai_FightUnit.SwapJinYuan(input);
			return 0;
		}
		catch (Exception e)
		{
			return LuaDLL.toluaL_exception(L, e);
		}
	}
	
	/// <summary>
	/// The delay in seconds is narrowed to float, and then a DrawActorBase is checked in slot 3 and
	/// passed on with it.
	/// </summary>
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	private static int MountActor(IntPtr L)
	{
		try
		{
			ToLua.CheckArgsCount(L, 3);
			AI_FightUnit ai_FightUnit = (AI_FightUnit)ToLua.CheckObject<AI_FightUnit>(L, 1);
			float delaySecs = (float)LuaDLL.luaL_checknumber(L, 2);
			DrawActorBase t = (DrawActorBase)ToLua.CheckObject<DrawActorBase>(L, 3);
			ai_FightUnit.MountActor(delaySecs, t);
			return 0;
		}
		catch (Exception e)
		{
			return LuaDLL.toluaL_exception(L, e);
		}
	}
	
	/// <summary>
	/// This pattern is shared by every get_ callback below. obj is declared before the try so the
	/// catch can hand it to toluaL_exception together with a message naming the field. ToObject
	/// does no type check. The cast then throws if slot 1 holds something else, and reading through
	/// a null unit throws as well, so both end in the catch.
	/// </summary>
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	private static int get_XianzhiHpMaxBfb(IntPtr L)
	{
		object obj = null;
		int result;
		try
		{
			obj = ToLua.ToObject(L, 1);
			AI_FightUnit ai_FightUnit = (AI_FightUnit)obj;
			float xianzhiHpMaxBfb = ai_FightUnit.XianzhiHpMaxBfb;
			// The float is widened to double for Lua; no precision is lost.
			LuaDLL.lua_pushnumber(L, (double)xianzhiHpMaxBfb);
			result = 1;
		}
		catch (Exception e)
		{
			result = LuaDLL.toluaL_exception(L, e, obj, "attempt to index XianzhiHpMaxBfb on a nil value");
		}
		return result;
	}
	
	/// <summary>
	/// Pushed as a Lua boolean. It reads the same IsInFindEnemyQueue property that
	/// set_IsInFindEnemyQueue assigns.
	/// </summary>
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	private static int get_IsInFindEnemyQueue(IntPtr L)
	{
		object obj = null;
		int result;
		try
		{
			obj = ToLua.ToObject(L, 1);
			AI_FightUnit ai_FightUnit = (AI_FightUnit)obj;
			bool isInFindEnemyQueue = ai_FightUnit.IsInFindEnemyQueue;
			LuaDLL.lua_pushboolean(L, isInFindEnemyQueue);
			result = 1;
		}
		catch (Exception e)
		{
			result = LuaDLL.toluaL_exception(L, e, obj, "attempt to index IsInFindEnemyQueue on a nil value");
		}
		return result;
	}
	
	/// <summary>
	/// Reads the _state member and pushes it with ToLua.Push. get_st reads the State property
	/// instead, so the two Lua names go through different members.
	/// </summary>
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	private static int get__st(IntPtr L)
	{
		object obj = null;
		int result;
		try
		{
			obj = ToLua.ToObject(L, 1);
			AI_FightUnit ai_FightUnit = (AI_FightUnit)obj;
			HeroST o = ai_FightUnit._state;
			ToLua.Push(L, o);
			result = 1;
		}
		catch (Exception e)
		{
			result = LuaDLL.toluaL_exception(L, e, obj, "attempt to index _st on a nil value");
		}
		return result;
	}
	
	/// <summary>
	/// The Lua key is the lowercase dirx, while the member read is DirX. The float is widened for
	/// Lua.
	/// </summary>
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	private static int get_dirx(IntPtr L)
	{
		object obj = null;
		int result;
		try
		{
			obj = ToLua.ToObject(L, 1);
			AI_FightUnit ai_FightUnit = (AI_FightUnit)obj;
			float dirx = ai_FightUnit.DirX;
			LuaDLL.lua_pushnumber(L, (double)dirx);
			result = 1;
		}
		catch (Exception e)
		{
			result = LuaDLL.toluaL_exception(L, e, obj, "attempt to index dirx on a nil value");
		}
		return result;
	}
	
	/// <summary>
	/// Mirrors get_dirx for the z component: Lua key dirz, member DirZ.
	/// </summary>
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	private static int get_dirz(IntPtr L)
	{
		object obj = null;
		int result;
		try
		{
			obj = ToLua.ToObject(L, 1);
			AI_FightUnit ai_FightUnit = (AI_FightUnit)obj;
			float dirz = ai_FightUnit.DirZ;
			LuaDLL.lua_pushnumber(L, (double)dirz);
			result = 1;
		}
		catch (Exception e)
		{
			result = LuaDLL.toluaL_exception(L, e, obj, "attempt to index dirz on a nil value");
		}
		return result;
	}
	
	/// <summary>
	/// The ArmySquare is pushed with PushObject, so Lua receives the object itself rather than a
	/// number.
	/// </summary>
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	private static int get_OwnerArmySquare(IntPtr L)
	{
		object obj = null;
		int result;
		try
		{
			obj = ToLua.ToObject(L, 1);
			AI_FightUnit ai_FightUnit = (AI_FightUnit)obj;
			ArmySquare ownerArmySquare = ai_FightUnit.OwnerArmySquare;
			ToLua.PushObject(L, ownerArmySquare);
			result = 1;
		}
		catch (Exception e)
		{
			result = LuaDLL.toluaL_exception(L, e, obj, "attempt to index OwnerArmySquare on a nil value");
		}
		return result;
	}
	
	/// <summary>
	/// A plain boolean read, writable again through set_IsJinshenModel.
	/// </summary>
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	private static int get_IsJinshenModel(IntPtr L)
	{
		object obj = null;
		int result;
		try
		{
			obj = ToLua.ToObject(L, 1);
			AI_FightUnit ai_FightUnit = (AI_FightUnit)obj;
			bool isJinshenModel = ai_FightUnit.IsJinshenModel;
			LuaDLL.lua_pushboolean(L, isJinshenModel);
			result = 1;
		}
		catch (Exception e)
		{
			result = LuaDLL.toluaL_exception(L, e, obj, "attempt to index IsJinshenModel on a nil value");
		}
		return result;
	}
	
	/// <summary>
	/// IndentPos is a bool on the unit, so Lua receives true or false.
	/// </summary>
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	private static int get_IndentPos(IntPtr L)
	{
		object obj = null;
		int result;
		try
		{
			obj = ToLua.ToObject(L, 1);
			AI_FightUnit ai_FightUnit = (AI_FightUnit)obj;
			bool indentPos = ai_FightUnit.IndentPos;
			LuaDLL.lua_pushboolean(L, indentPos);
			result = 1;
		}
		catch (Exception e)
		{
			result = LuaDLL.toluaL_exception(L, e, obj, "attempt to index IndentPos on a nil value");
		}
		return result;
	}
	
	/// <summary>
	/// A boolean read of IsFirstMove, which Lua can also assign through its setter.
	/// </summary>
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	private static int get_IsFirstMove(IntPtr L)
	{
		object obj = null;
		int result;
		try
		{
			obj = ToLua.ToObject(L, 1);
			AI_FightUnit ai_FightUnit = (AI_FightUnit)obj;
			bool isFirstMove = ai_FightUnit.IsFirstMove;
			LuaDLL.lua_pushboolean(L, isFirstMove);
			result = 1;
		}
		catch (Exception e)
		{
			result = LuaDLL.toluaL_exception(L, e, obj, "attempt to index IsFirstMove on a nil value");
		}
		return result;
	}
	
	/// <summary>
	/// The registered Lua key keeps the spelling ExsitCacheSkill, but the member read is
	/// ExistCacheSkill.
	/// </summary>
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	private static int get_ExsitCacheSkill(IntPtr L)
	{
		object obj = null;
		int result;
		try
		{
			obj = ToLua.ToObject(L, 1);
			AI_FightUnit ai_FightUnit = (AI_FightUnit)obj;
			bool exsitCacheSkill = ai_FightUnit.ExistCacheSkill;
			LuaDLL.lua_pushboolean(L, exsitCacheSkill);
			result = 1;
		}
		catch (Exception e)
		{
			result = LuaDLL.toluaL_exception(L, e, obj, "attempt to index ExsitCacheSkill on a nil value");
		}
		return result;
	}
	
	/// <summary>
	/// Read-only from Lua. The boolean comes straight from the unit's IsMelee.
	/// </summary>
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	private static int get_IsMelee(IntPtr L)
	{
		object obj = null;
		int result;
		try
		{
			obj = ToLua.ToObject(L, 1);
			AI_FightUnit ai_FightUnit = (AI_FightUnit)obj;
			bool isMelee = ai_FightUnit.IsMelee;
			LuaDLL.lua_pushboolean(L, isMelee);
			result = 1;
		}
		catch (Exception e)
		{
			result = LuaDLL.toluaL_exception(L, e, obj, "attempt to index IsMelee on a nil value");
		}
		return result;
	}
	
	/// <summary>
	/// Lua asks for IsDie, and the value read is the unit's IsDead property. There is no setter.
	/// </summary>
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	private static int get_IsDie(IntPtr L)
	{
		object obj = null;
		int result;
		try
		{
			obj = ToLua.ToObject(L, 1);
			AI_FightUnit ai_FightUnit = (AI_FightUnit)obj;
			bool isDie = ai_FightUnit.IsDead;
			LuaDLL.lua_pushboolean(L, isDie);
			result = 1;
		}
		catch (Exception e)
		{
			result = LuaDLL.toluaL_exception(L, e, obj, "attempt to index IsDie on a nil value");
		}
		return result;
	}
	
	/// <summary>
	/// Read-only boolean from IsEnemyValid. Assigning Enemy through set_Enemy is the only related
	/// write this binding offers.
	/// </summary>
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	private static int get_IsEnemyValid(IntPtr L)
	{
		object obj = null;
		int result;
		try
		{
			obj = ToLua.ToObject(L, 1);
			AI_FightUnit ai_FightUnit = (AI_FightUnit)obj;
			bool isEnemyValid = ai_FightUnit.IsEnemyValid;
			LuaDLL.lua_pushboolean(L, isEnemyValid);
			result = 1;
		}
		catch (Exception e)
		{
			result = LuaDLL.toluaL_exception(L, e, obj, "attempt to index IsEnemyValid on a nil value");
		}
		return result;
	}
	
	/// <summary>
	/// Reads the State property, the counterpart to get__st, which reads _state.
	/// </summary>
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	private static int get_st(IntPtr L)
	{
		object obj = null;
		int result;
		try
		{
			obj = ToLua.ToObject(L, 1);
			AI_FightUnit ai_FightUnit = (AI_FightUnit)obj;
			HeroST o = ai_FightUnit.State;
			ToLua.Push(L, o);
			result = 1;
		}
		catch (Exception e)
		{
			result = LuaDLL.toluaL_exception(L, e, obj, "attempt to index st on a nil value");
		}
		return result;
	}
	
	/// <summary>
	/// The lowercase Lua key ownerGrid reads the OwnerGrid property. The method GetOwnerGrid is a
	/// separate call.
	/// </summary>
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	private static int get_ownerGrid(IntPtr L)
	{
		object obj = null;
		int result;
		try
		{
			obj = ToLua.ToObject(L, 1);
			AI_FightUnit ai_FightUnit = (AI_FightUnit)obj;
			FightGrid ownerGrid = ai_FightUnit.OwnerGrid;
			ToLua.PushObject(L, ownerGrid);
			result = 1;
		}
		catch (Exception e)
		{
			result = LuaDLL.toluaL_exception(L, e, obj, "attempt to index ownerGrid on a nil value");
		}
		return result;
	}
	
	/// <summary>
	/// The current Enemy unit is pushed with PushObject. It is writable through set_Enemy.
	/// </summary>
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	private static int get_Enemy(IntPtr L)
	{
		object obj = null;
		int result;
		try
		{
			obj = ToLua.ToObject(L, 1);
			AI_FightUnit ai_FightUnit = (AI_FightUnit)obj;
			AI_FightUnit enemy = ai_FightUnit.Enemy;
			ToLua.PushObject(L, enemy);
			result = 1;
		}
		catch (Exception e)
		{
			result = LuaDLL.toluaL_exception(L, e, obj, "attempt to index Enemy on a nil value");
		}
		return result;
	}
	
	/// <summary>
	/// WaitTime is a float widened to double. It is read-only from Lua.
	/// </summary>
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	private static int get_WaitTime(IntPtr L)
	{
		object obj = null;
		int result;
		try
		{
			obj = ToLua.ToObject(L, 1);
			AI_FightUnit ai_FightUnit = (AI_FightUnit)obj;
			float waitTime = ai_FightUnit.WaitTime;
			LuaDLL.lua_pushnumber(L, (double)waitTime);
			result = 1;
		}
		catch (Exception e)
		{
			result = LuaDLL.toluaL_exception(L, e, obj, "attempt to index WaitTime on a nil value");
		}
		return result;
	}
	
	/// <summary>
	/// Pushes the ActionRestriction object with PushObject, so Lua gets the object, not a number.
	/// </summary>
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	private static int get_ActionsLimit(IntPtr L)
	{
		object obj = null;
		int result;
		try
		{
			obj = ToLua.ToObject(L, 1);
			AI_FightUnit ai_FightUnit = (AI_FightUnit)obj;
			ActionRestriction actionsLimit = ai_FightUnit.ActionsLimit;
			ToLua.PushObject(L, actionsLimit);
			result = 1;
		}
		catch (Exception e)
		{
			result = LuaDLL.toluaL_exception(L, e, obj, "attempt to index ActionsLimit on a nil value");
		}
		return result;
	}
	
	/// <summary>
	/// Pushes the AI_Battlefield object that owns the unit. It is read-only here.
	/// </summary>
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	private static int get_OwnerBattlefield(IntPtr L)
	{
		object obj = null;
		int result;
		try
		{
			obj = ToLua.ToObject(L, 1);
			AI_FightUnit ai_FightUnit = (AI_FightUnit)obj;
			AI_Battlefield ownerBattlefield = ai_FightUnit.OwnerBattlefield;
			ToLua.PushObject(L, ownerBattlefield);
			result = 1;
		}
		catch (Exception e)
		{
			result = LuaDLL.toluaL_exception(L, e, obj, "attempt to index OwnerBattlefield on a nil value");
		}
		return result;
	}
	
	/// <summary>
	/// An int value pushed with lua_pushinteger, unlike the float fields, which go through
	/// lua_pushnumber.
	/// </summary>
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	private static int get_DataID(IntPtr L)
	{
		object obj = null;
		int result;
		try
		{
			obj = ToLua.ToObject(L, 1);
			AI_FightUnit ai_FightUnit = (AI_FightUnit)obj;
			int dataID = ai_FightUnit.DataID;
			LuaDLL.lua_pushinteger(L, dataID);
			result = 1;
		}
		catch (Exception e)
		{
			result = LuaDLL.toluaL_exception(L, e, obj, "attempt to index DataID on a nil value");
		}
		return result;
	}
	
	/// <summary>
	/// ArmyFlag is pushed through the ToLua.Push overload for that type, not PushObject.
	/// </summary>
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	private static int get_Flag(IntPtr L)
	{
		object obj = null;
		int result;
		try
		{
			obj = ToLua.ToObject(L, 1);
			AI_FightUnit ai_FightUnit = (AI_FightUnit)obj;
			ArmyFlag flag = ai_FightUnit.Flag;
			ToLua.Push(L, flag);
			result = 1;
		}
		catch (Exception e)
		{
			result = LuaDLL.toluaL_exception(L, e, obj, "attempt to index Flag on a nil value");
		}
		return result;
	}
	
	/// <summary>
	/// UnitType is also pushed with ToLua.Push, which selects the overload matching the static
	/// type.
	/// </summary>
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	private static int get_UnitType(IntPtr L)
	{
		object obj = null;
		int result;
		try
		{
			obj = ToLua.ToObject(L, 1);
			AI_FightUnit ai_FightUnit = (AI_FightUnit)obj;
			UnitType unitType = ai_FightUnit.UnitType;
			ToLua.Push(L, unitType);
			result = 1;
		}
		catch (Exception e)
		{
			result = LuaDLL.toluaL_exception(L, e, obj, "attempt to index UnitType on a nil value");
		}
		return result;
	}
	
	/// <summary>
	/// An int range pushed as a Lua integer.
	/// </summary>
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	private static int get_AtkRange(IntPtr L)
	{
		object obj = null;
		int result;
		try
		{
			obj = ToLua.ToObject(L, 1);
			AI_FightUnit ai_FightUnit = (AI_FightUnit)obj;
			int atkRange = ai_FightUnit.AtkRange;
			LuaDLL.lua_pushinteger(L, atkRange);
			result = 1;
		}
		catch (Exception e)
		{
			result = LuaDLL.toluaL_exception(L, e, obj, "attempt to index AtkRange on a nil value");
		}
		return result;
	}
	
	/// <summary>
	/// The float speed after modifiers, widened to a Lua number. The raw Speed entry below is an
	/// attribute object instead.
	/// </summary>
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	private static int get_FinalSpeed(IntPtr L)
	{
		object obj = null;
		int result;
		try
		{
			obj = ToLua.ToObject(L, 1);
			AI_FightUnit ai_FightUnit = (AI_FightUnit)obj;
			float finalSpeed = ai_FightUnit.FinalSpeed;
			LuaDLL.lua_pushnumber(L, (double)finalSpeed);
			result = 1;
		}
		catch (Exception e)
		{
			result = LuaDLL.toluaL_exception(L, e, obj, "attempt to index FinalSpeed on a nil value");
		}
		return result;
	}
	
	/// <summary>
	/// The int maximum HP, pushed as an integer. Compare MaxHP, which returns a FightAttr object.
	/// </summary>
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	private static int get_FinalMaxHP(IntPtr L)
	{
		object obj = null;
		int result;
		try
		{
			obj = ToLua.ToObject(L, 1);
			AI_FightUnit ai_FightUnit = (AI_FightUnit)obj;
			int finalMaxHP = ai_FightUnit.FinalMaxHP;
			LuaDLL.lua_pushinteger(L, finalMaxHP);
			result = 1;
		}
		catch (Exception e)
		{
			result = LuaDLL.toluaL_exception(L, e, obj, "attempt to index FinalMaxHP on a nil value");
		}
		return result;
	}
	
	/// <summary>
	/// An int, pushed with lua_pushinteger.
	/// </summary>
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	private static int get_FinalBishaGL(IntPtr L)
	{
		object obj = null;
		int result;
		try
		{
			obj = ToLua.ToObject(L, 1);
			AI_FightUnit ai_FightUnit = (AI_FightUnit)obj;
			int finalBishaGL = ai_FightUnit.FinalBishaGL;
			LuaDLL.lua_pushinteger(L, finalBishaGL);
			result = 1;
		}
		catch (Exception e)
		{
			result = LuaDLL.toluaL_exception(L, e, obj, "attempt to index FinalBishaGL on a nil value");
		}
		return result;
	}
	
	/// <summary>
	/// A float widened to a Lua number. Nu, further down, returns the FightAttr object instead.
	/// </summary>
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	private static int get_FinalNu(IntPtr L)
	{
		object obj = null;
		int result;
		try
		{
			obj = ToLua.ToObject(L, 1);
			AI_FightUnit ai_FightUnit = (AI_FightUnit)obj;
			float finalNu = ai_FightUnit.FinalNu;
			LuaDLL.lua_pushnumber(L, (double)finalNu);
			result = 1;
		}
		catch (Exception e)
		{
			result = LuaDLL.toluaL_exception(L, e, obj, "attempt to index FinalNu on a nil value");
		}
		return result;
	}
	
	/// <summary>
	/// The Skill array is pushed through ToLua.Push's array overload. It is read-only, so Lua
	/// cannot replace the array.
	/// </summary>
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	private static int get_BishaSkills(IntPtr L)
	{
		object obj = null;
		int result;
		try
		{
			obj = ToLua.ToObject(L, 1);
			AI_FightUnit ai_FightUnit = (AI_FightUnit)obj;
			Skill[] bishaSkills = ai_FightUnit.BishaSkills;
			ToLua.Push(L, bishaSkills);
			result = 1;
		}
		catch (Exception e)
		{
			result = LuaDLL.toluaL_exception(L, e, obj, "attempt to index BishaSkills on a nil value");
		}
		return result;
	}
	
	/// <summary>
	/// Same array handling as BishaSkills, for SkillObjs.
	/// </summary>
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	private static int get_SkillObjs(IntPtr L)
	{
		object obj = null;
		int result;
		try
		{
			obj = ToLua.ToObject(L, 1);
			AI_FightUnit ai_FightUnit = (AI_FightUnit)obj;
			Skill[] skillObjs = ai_FightUnit.SkillObjs;
			ToLua.Push(L, skillObjs);
			result = 1;
		}
		catch (Exception e)
		{
			result = LuaDLL.toluaL_exception(L, e, obj, "attempt to index SkillObjs on a nil value");
		}
		return result;
	}
	
	/// <summary>
	/// A single Skill pushed with PushObject. JinshenSkillID, further down, gives its int
	/// identifier.
	/// </summary>
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	private static int get_JinshenSkill(IntPtr L)
	{
		object obj = null;
		int result;
		try
		{
			obj = ToLua.ToObject(L, 1);
			AI_FightUnit ai_FightUnit = (AI_FightUnit)obj;
			Skill jinshenSkill = ai_FightUnit.JinshenSkill;
			ToLua.PushObject(L, jinshenSkill);
			result = 1;
		}
		catch (Exception e)
		{
			result = LuaDLL.toluaL_exception(L, e, obj, "attempt to index JinshenSkill on a nil value");
		}
		return result;
	}
	
	/// <summary>
	/// The short is widened to double and pushed with lua_pushnumber rather than lua_pushinteger.
	/// Lua still receives a whole value.
	/// </summary>
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	private static int get_ModelRange(IntPtr L)
	{
		object obj = null;
		int result;
		try
		{
			obj = ToLua.ToObject(L, 1);
			AI_FightUnit ai_FightUnit = (AI_FightUnit)obj;
			short modelRange = ai_FightUnit.ModelRange;
			LuaDLL.lua_pushnumber(L, (double)modelRange);
			result = 1;
		}
		catch (Exception e)
		{
			result = LuaDLL.toluaL_exception(L, e, obj, "attempt to index ModelRange on a nil value");
		}
		return result;
	}
	
	/// <summary>
	/// A string array pushed through ToLua.Push. GetSkillAtk returns one entry as a single string.
	/// </summary>
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	private static int get_SkillAtks(IntPtr L)
	{
		object obj = null;
		int result;
		try
		{
			obj = ToLua.ToObject(L, 1);
			AI_FightUnit ai_FightUnit = (AI_FightUnit)obj;
			string[] skillAtks = ai_FightUnit.SkillAtks;
			ToLua.Push(L, skillAtks);
			result = 1;
		}
		catch (Exception e)
		{
			result = LuaDLL.toluaL_exception(L, e, obj, "attempt to index SkillAtks on a nil value");
		}
		return result;
	}
	
	/// <summary>
	/// A short array pushed through ToLua.Push's array overload.
	/// </summary>
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	private static int get_SkillLevels(IntPtr L)
	{
		object obj = null;
		int result;
		try
		{
			obj = ToLua.ToObject(L, 1);
			AI_FightUnit ai_FightUnit = (AI_FightUnit)obj;
			short[] skillLevels = ai_FightUnit.SkillLevels;
			ToLua.Push(L, skillLevels);
			result = 1;
		}
		catch (Exception e)
		{
			result = LuaDLL.toluaL_exception(L, e, obj, "attempt to index SkillLevels on a nil value");
		}
		return result;
	}
	
	/// <summary>
	/// Another short pushed as a Lua number, as ModelRange is.
	/// </summary>
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	private static int get_SuperSkillCountWeight(IntPtr L)
	{
		object obj = null;
		int result;
		try
		{
			obj = ToLua.ToObject(L, 1);
			AI_FightUnit ai_FightUnit = (AI_FightUnit)obj;
			short superSkillCountWeight = ai_FightUnit.SuperSkillCountWeight;
			LuaDLL.lua_pushnumber(L, (double)superSkillCountWeight);
			result = 1;
		}
		catch (Exception e)
		{
			result = LuaDLL.toluaL_exception(L, e, obj, "attempt to index SuperSkillCountWeight on a nil value");
		}
		return result;
	}
	
	/// <summary>
	/// An int level pushed as a Lua integer.
	/// </summary>
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	private static int get_Level(IntPtr L)
	{
		object obj = null;
		int result;
		try
		{
			obj = ToLua.ToObject(L, 1);
			AI_FightUnit ai_FightUnit = (AI_FightUnit)obj;
			int level = ai_FightUnit.Level;
			LuaDLL.lua_pushinteger(L, level);
			result = 1;
		}
		catch (Exception e)
		{
			result = LuaDLL.toluaL_exception(L, e, obj, "attempt to index Level on a nil value");
		}
		return result;
	}
	
	/// <summary>
	/// The FightAttr object for speed, pushed with PushObject. Use FinalSpeed for the plain float.
	/// </summary>
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	private static int get_Speed(IntPtr L)
	{
		object obj = null;
		int result;
		try
		{
			obj = ToLua.ToObject(L, 1);
			AI_FightUnit ai_FightUnit = (AI_FightUnit)obj;
			FightAttr speed = ai_FightUnit.Speed;
			ToLua.PushObject(L, speed);
			result = 1;
		}
		catch (Exception e)
		{
			result = LuaDLL.toluaL_exception(L, e, obj, "attempt to index Speed on a nil value");
		}
		return result;
	}
	
	/// <summary>
	/// MaxHP gives the FightAttr object, not a number; FinalMaxHP gives the int.
	/// </summary>
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	private static int get_MaxHP(IntPtr L)
	{
		object obj = null;
		int result;
		try
		{
			obj = ToLua.ToObject(L, 1);
			AI_FightUnit ai_FightUnit = (AI_FightUnit)obj;
			FightAttr maxHP = ai_FightUnit.MaxHP;
			ToLua.PushObject(L, maxHP);
			result = 1;
		}
		catch (Exception e)
		{
			result = LuaDLL.toluaL_exception(L, e, obj, "attempt to index MaxHP on a nil value");
		}
		return result;
	}
	
	/// <summary>
	/// FightAttr object for Wugong, pushed as an object reference.
	/// </summary>
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	private static int get_Wugong(IntPtr L)
	{
		object obj = null;
		int result;
		try
		{
			obj = ToLua.ToObject(L, 1);
			AI_FightUnit ai_FightUnit = (AI_FightUnit)obj;
			FightAttr wugong = ai_FightUnit.Wugong;
			ToLua.PushObject(L, wugong);
			result = 1;
		}
		catch (Exception e)
		{
			result = LuaDLL.toluaL_exception(L, e, obj, "attempt to index Wugong on a nil value");
		}
		return result;
	}
	
	/// <summary>
	/// FightAttr object for Fagong.
	/// </summary>
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	private static int get_Fagong(IntPtr L)
	{
		object obj = null;
		int result;
		try
		{
			obj = ToLua.ToObject(L, 1);
			AI_FightUnit ai_FightUnit = (AI_FightUnit)obj;
			FightAttr fagong = ai_FightUnit.Fagong;
			ToLua.PushObject(L, fagong);
			result = 1;
		}
		catch (Exception e)
		{
			result = LuaDLL.toluaL_exception(L, e, obj, "attempt to index Fagong on a nil value");
		}
		return result;
	}
	
	/// <summary>
	/// FightAttr object for Fafang.
	/// </summary>
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	private static int get_Fafang(IntPtr L)
	{
		object obj = null;
		int result;
		try
		{
			obj = ToLua.ToObject(L, 1);
			AI_FightUnit ai_FightUnit = (AI_FightUnit)obj;
			FightAttr fafang = ai_FightUnit.Fafang;
			ToLua.PushObject(L, fafang);
			result = 1;
		}
		catch (Exception e)
		{
			result = LuaDLL.toluaL_exception(L, e, obj, "attempt to index Fafang on a nil value");
		}
		return result;
	}
	
	/// <summary>
	/// Tipo is an I_AAttr, pushed with PushObject; Lua sees whatever the concrete object exposes.
	/// </summary>
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	private static int get_Tipo(IntPtr L)
	{
		object obj = null;
		int result;
		try
		{
			obj = ToLua.ToObject(L, 1);
			AI_FightUnit ai_FightUnit = (AI_FightUnit)obj;
			I_AAttr tipo = ai_FightUnit.Tipo;
			ToLua.PushObject(L, tipo);
			result = 1;
		}
		catch (Exception e)
		{
			result = LuaDLL.toluaL_exception(L, e, obj, "attempt to index Tipo on a nil value");
		}
		return result;
	}
	
	/// <summary>
	/// I_AAttr object for Wuli.
	/// </summary>
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	private static int get_Wuli(IntPtr L)
	{
		object obj = null;
		int result;
		try
		{
			obj = ToLua.ToObject(L, 1);
			AI_FightUnit ai_FightUnit = (AI_FightUnit)obj;
			I_AAttr wuli = ai_FightUnit.Wuli;
			ToLua.PushObject(L, wuli);
			result = 1;
		}
		catch (Exception e)
		{
			result = LuaDLL.toluaL_exception(L, e, obj, "attempt to index Wuli on a nil value");
		}
		return result;
	}
	
	/// <summary>
	/// I_AAttr object for Zhili.
	/// </summary>
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	private static int get_Zhili(IntPtr L)
	{
		object obj = null;
		int result;
		try
		{
			obj = ToLua.ToObject(L, 1);
			AI_FightUnit ai_FightUnit = (AI_FightUnit)obj;
			I_AAttr zhili = ai_FightUnit.Zhili;
			ToLua.PushObject(L, zhili);
			result = 1;
		}
		catch (Exception e)
		{
			result = LuaDLL.toluaL_exception(L, e, obj, "attempt to index Zhili on a nil value");
		}
		return result;
	}
	
	/// <summary>
	/// I_AAttr object for Tongshuai.
	/// </summary>
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	private static int get_Tongshuai(IntPtr L)
	{
		object obj = null;
		int result;
		try
		{
			obj = ToLua.ToObject(L, 1);
			AI_FightUnit ai_FightUnit = (AI_FightUnit)obj;
			I_AAttr tongshuai = ai_FightUnit.Tongshuai;
			ToLua.PushObject(L, tongshuai);
			result = 1;
		}
		catch (Exception e)
		{
			result = LuaDLL.toluaL_exception(L, e, obj, "attempt to index Tongshuai on a nil value");
		}
		return result;
	}
	
	/// <summary>
	/// I_AAttr object for NengliangHuifu.
	/// </summary>
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	private static int get_NengliangHuifu(IntPtr L)
	{
		object obj = null;
		int result;
		try
		{
			obj = ToLua.ToObject(L, 1);
			AI_FightUnit ai_FightUnit = (AI_FightUnit)obj;
			I_AAttr nengliangHuifu = ai_FightUnit.NengliangHuifu;
			ToLua.PushObject(L, nengliangHuifu);
			result = 1;
		}
		catch (Exception e)
		{
			result = LuaDLL.toluaL_exception(L, e, obj, "attempt to index NengliangHuifu on a nil value");
		}
		return result;
	}
	
	/// <summary>
	/// I_AAttr object for HPHuifu.
	/// </summary>
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	private static int get_HPHuifu(IntPtr L)
	{
		object obj = null;
		int result;
		try
		{
			obj = ToLua.ToObject(L, 1);
			AI_FightUnit ai_FightUnit = (AI_FightUnit)obj;
			I_AAttr hPHuifu = ai_FightUnit.HPHuifu;
			ToLua.PushObject(L, hPHuifu);
			result = 1;
		}
		catch (Exception e)
		{
			result = LuaDLL.toluaL_exception(L, e, obj, "attempt to index HPHuifu on a nil value");
		}
		return result;
	}
	
	/// <summary>
	/// FightAttr object for Nu; the plain float is FinalNu.
	/// </summary>
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	private static int get_Nu(IntPtr L)
	{
		object obj = null;
		int result;
		try
		{
			obj = ToLua.ToObject(L, 1);
			AI_FightUnit ai_FightUnit = (AI_FightUnit)obj;
			FightAttr nu = ai_FightUnit.Nu;
			ToLua.PushObject(L, nu);
			result = 1;
		}
		catch (Exception e)
		{
			result = LuaDLL.toluaL_exception(L, e, obj, "attempt to index Nu on a nil value");
		}
		return result;
	}
	
	/// <summary>
	/// FightAttr object for Wufang.
	/// </summary>
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	private static int get_Wufang(IntPtr L)
	{
		object obj = null;
		int result;
		try
		{
			obj = ToLua.ToObject(L, 1);
			AI_FightUnit ai_FightUnit = (AI_FightUnit)obj;
			FightAttr wufang = ai_FightUnit.Wufang;
			ToLua.PushObject(L, wufang);
			result = 1;
		}
		catch (Exception e)
		{
			result = LuaDLL.toluaL_exception(L, e, obj, "attempt to index Wufang on a nil value");
		}
		return result;
	}
	
	/// <summary>
	/// AddFYL is a RateAttr, pushed as an object.
	/// </summary>
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	private static int get_AddFYL(IntPtr L)
	{
		object obj = null;
		int result;
		try
		{
			obj = ToLua.ToObject(L, 1);
			AI_FightUnit ai_FightUnit = (AI_FightUnit)obj;
			RateAttr addFYL = ai_FightUnit.AddFYL;
			ToLua.PushObject(L, addFYL);
			result = 1;
		}
		catch (Exception e)
		{
			result = LuaDLL.toluaL_exception(L, e, obj, "attempt to index AddFYL on a nil value");
		}
		return result;
	}
	
	/// <summary>
	/// AddBSGL is a RateAttr as well.
	/// </summary>
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	private static int get_AddBSGL(IntPtr L)
	{
		object obj = null;
		int result;
		try
		{
			obj = ToLua.ToObject(L, 1);
			AI_FightUnit ai_FightUnit = (AI_FightUnit)obj;
			RateAttr addBSGL = ai_FightUnit.AddBSGL;
			ToLua.PushObject(L, addBSGL);
			result = 1;
		}
		catch (Exception e)
		{
			result = LuaDLL.toluaL_exception(L, e, obj, "attempt to index AddBSGL on a nil value");
		}
		return result;
	}
	
	/// <summary>
	/// The unit's int ID, read-only from Lua.
	/// </summary>
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	private static int get_ID(IntPtr L)
	{
		object obj = null;
		int result;
		try
		{
			obj = ToLua.ToObject(L, 1);
			AI_FightUnit ai_FightUnit = (AI_FightUnit)obj;
			int id = ai_FightUnit.ID;
			LuaDLL.lua_pushinteger(L, id);
			result = 1;
		}
		catch (Exception e)
		{
			result = LuaDLL.toluaL_exception(L, e, obj, "attempt to index ID on a nil value");
		}
		return result;
	}
	
	/// <summary>
	/// The int identifier matching the JinshenSkill object.
	/// </summary>
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	private static int get_JinshenSkillID(IntPtr L)
	{
		object obj = null;
		int result;
		try
		{
			obj = ToLua.ToObject(L, 1);
			AI_FightUnit ai_FightUnit = (AI_FightUnit)obj;
			int jinshenSkillID = ai_FightUnit.JinshenSkillID;
			LuaDLL.lua_pushinteger(L, jinshenSkillID);
			result = 1;
		}
		catch (Exception e)
		{
			result = LuaDLL.toluaL_exception(L, e, obj, "attempt to index JinshenSkillID on a nil value");
		}
		return result;
	}
	
	/// <summary>
	/// The Lua key EffectBuffManage returns an EffectBuffManager object, pushed with PushObject.
	/// </summary>
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	private static int get_EffectBuffManage(IntPtr L)
	{
		object obj = null;
		int result;
		try
		{
			obj = ToLua.ToObject(L, 1);
			AI_FightUnit ai_FightUnit = (AI_FightUnit)obj;
			EffectBuffManager effectBuffManage = ai_FightUnit.EffectBuffManage;
			ToLua.PushObject(L, effectBuffManage);
			result = 1;
		}
		catch (Exception e)
		{
			result = LuaDLL.toluaL_exception(L, e, obj, "attempt to index EffectBuffManage on a nil value");
		}
		return result;
	}
	
	/// <summary>
	/// The int current HP, pushed as an integer. It is writable through set_CurrHP.
	/// </summary>
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	private static int get_CurrHP(IntPtr L)
	{
		object obj = null;
		int result;
		try
		{
			obj = ToLua.ToObject(L, 1);
			AI_FightUnit ai_FightUnit = (AI_FightUnit)obj;
			int currHP = ai_FightUnit.CurrHP;
			LuaDLL.lua_pushinteger(L, currHP);
			result = 1;
		}
		catch (Exception e)
		{
			result = LuaDLL.toluaL_exception(L, e, obj, "attempt to index CurrHP on a nil value");
		}
		return result;
	}
	
	/// <summary>
	/// This pattern is shared by every set_ callback below. The unit is at index 1 and the value
	/// being assigned is at index 2. Zero is returned because an assignment yields nothing to Lua.
	/// The value check happens before the write, so a wrong-typed value raises an error and leaves
	/// the field unchanged.
	/// </summary>
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	private static int set_XianzhiHpMaxBfb(IntPtr L)
	{
		object obj = null;
		int result;
		try
		{
			obj = ToLua.ToObject(L, 1);
			AI_FightUnit ai_FightUnit = (AI_FightUnit)obj;
			// luaL_checknumber rejects a non-number, and the double is narrowed to float.
			float xianzhiHpMaxBfb = (float)LuaDLL.luaL_checknumber(L, 2);
			ai_FightUnit.XianzhiHpMaxBfb = xianzhiHpMaxBfb;
			result = 0;
		}
		catch (Exception e)
		{
			result = LuaDLL.toluaL_exception(L, e, obj, "attempt to index XianzhiHpMaxBfb on a nil value");
		}
		return result;
	}
	
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	private static int set_IsInFindEnemyQueue(IntPtr L)
	{
		object obj = null;
		int result;
		try
		{
			obj = ToLua.ToObject(L, 1);
			AI_FightUnit ai_FightUnit = (AI_FightUnit)obj;
			// luaL_checkboolean requires a real boolean, so nil or a number raises an error
			// instead of being treated as false.
			bool isInFindEnemyQueue = LuaDLL.luaL_checkboolean(L, 2);
			ai_FightUnit.IsInFindEnemyQueue = isInFindEnemyQueue;
			result = 0;
		}
		catch (Exception e)
		{
			result = LuaDLL.toluaL_exception(L, e, obj, "attempt to index IsInFindEnemyQueue on a nil value");
		}
		return result;
	}
	
	/// <summary>
	/// Writes the _state member directly, while set_st goes through the State property. The HeroST
	/// value is checked with the Type-based CheckObject.
	/// </summary>
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	private static int set__st(IntPtr L)
	{
		object obj = null;
		int result;
		try
		{
			obj = ToLua.ToObject(L, 1);
			AI_FightUnit ai_FightUnit = (AI_FightUnit)obj;
			HeroST _st = (HeroST)ToLua.CheckObject(L, 2, typeof(HeroST));
			ai_FightUnit._state = _st;
			result = 0;
		}
		catch (Exception e)
		{
			result = LuaDLL.toluaL_exception(L, e, obj, "attempt to index _st on a nil value");
		}
		return result;
	}
	
	/// <summary>
	/// The assigned number is narrowed to float and stored into DirX.
	/// </summary>
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	private static int set_dirx(IntPtr L)
	{
		object obj = null;
		int result;
		try
		{
			obj = ToLua.ToObject(L, 1);
			AI_FightUnit ai_FightUnit = (AI_FightUnit)obj;
			float dirx = (float)LuaDLL.luaL_checknumber(L, 2);
			ai_FightUnit.DirX = dirx;
			result = 0;
		}
		catch (Exception e)
		{
			result = LuaDLL.toluaL_exception(L, e, obj, "attempt to index dirx on a nil value");
		}
		return result;
	}
	
	/// <summary>
	/// The same as set_dirx, but for DirZ.
	/// </summary>
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	private static int set_dirz(IntPtr L)
	{
		object obj = null;
		int result;
		try
		{
			obj = ToLua.ToObject(L, 1);
			AI_FightUnit ai_FightUnit = (AI_FightUnit)obj;
			float dirz = (float)LuaDLL.luaL_checknumber(L, 2);
			ai_FightUnit.DirZ = dirz;
			result = 0;
		}
		catch (Exception e)
		{
			result = LuaDLL.toluaL_exception(L, e, obj, "attempt to index dirz on a nil value");
		}
		return result;
	}
	
	/// <summary>
	/// The new ArmySquare must pass CheckObject&lt;ArmySquare&gt; before it is assigned.
	/// </summary>
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	private static int set_OwnerArmySquare(IntPtr L)
	{
		object obj = null;
		int result;
		try
		{
			obj = ToLua.ToObject(L, 1);
			AI_FightUnit ai_FightUnit = (AI_FightUnit)obj;
			ArmySquare ownerArmySquare = (ArmySquare)ToLua.CheckObject<ArmySquare>(L, 2);
			ai_FightUnit.OwnerArmySquare = ownerArmySquare;
			result = 0;
		}
		catch (Exception e)
		{
			result = LuaDLL.toluaL_exception(L, e, obj, "attempt to index OwnerArmySquare on a nil value");
		}
		return result;
	}
	
	/// <summary>
	/// A boolean write to IsJinshenModel.
	/// </summary>
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	private static int set_IsJinshenModel(IntPtr L)
	{
		object obj = null;
		int result;
		try
		{
			obj = ToLua.ToObject(L, 1);
			AI_FightUnit ai_FightUnit = (AI_FightUnit)obj;
			bool isJinshenModel = LuaDLL.luaL_checkboolean(L, 2);
			ai_FightUnit.IsJinshenModel = isJinshenModel;
			result = 0;
		}
		catch (Exception e)
		{
			result = LuaDLL.toluaL_exception(L, e, obj, "attempt to index IsJinshenModel on a nil value");
		}
		return result;
	}
	
	/// <summary>
	/// A boolean write to IndentPos.
	/// </summary>
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	private static int set_IndentPos(IntPtr L)
	{
		object obj = null;
		int result;
		try
		{
			obj = ToLua.ToObject(L, 1);
			AI_FightUnit ai_FightUnit = (AI_FightUnit)obj;
			bool indentPos = LuaDLL.luaL_checkboolean(L, 2);
			ai_FightUnit.IndentPos = indentPos;
			result = 0;
		}
		catch (Exception e)
		{
			result = LuaDLL.toluaL_exception(L, e, obj, "attempt to index IndentPos on a nil value");
		}
		return result;
	}
	
	/// <summary>
	/// A boolean write to IsFirstMove.
	/// </summary>
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	private static int set_IsFirstMove(IntPtr L)
	{
		object obj = null;
		int result;
		try
		{
			obj = ToLua.ToObject(L, 1);
			AI_FightUnit ai_FightUnit = (AI_FightUnit)obj;
			bool isFirstMove = LuaDLL.luaL_checkboolean(L, 2);
			ai_FightUnit.IsFirstMove = isFirstMove;
			result = 0;
		}
		catch (Exception e)
		{
			result = LuaDLL.toluaL_exception(L, e, obj, "attempt to index IsFirstMove on a nil value");
		}
		return result;
	}
	
	/// <summary>
	/// Assigns through the State property, which is not the same member as the _state that set__st
	/// writes.
	/// </summary>
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	private static int set_st(IntPtr L)
	{
		object obj = null;
		int result;
		try
		{
			obj = ToLua.ToObject(L, 1);
			AI_FightUnit ai_FightUnit = (AI_FightUnit)obj;
			HeroST st = (HeroST)ToLua.CheckObject(L, 2, typeof(HeroST));
			ai_FightUnit.State = st;
			result = 0;
		}
		catch (Exception e)
		{
			result = LuaDLL.toluaL_exception(L, e, obj, "attempt to index st on a nil value");
		}
		return result;
	}
	
	/// <summary>
	/// The new enemy must pass CheckObject&lt;AI_FightUnit&gt;. Assigning the unit returned by
	/// FindEnemy is one way to store that result.
	/// </summary>
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	private static int set_Enemy(IntPtr L)
	{
		object obj = null;
		int result;
		try
		{
			obj = ToLua.ToObject(L, 1);
			AI_FightUnit ai_FightUnit = (AI_FightUnit)obj;
			AI_FightUnit enemy = (AI_FightUnit)ToLua.CheckObject<AI_FightUnit>(L, 2);
			ai_FightUnit.Enemy = enemy;
			result = 0;
		}
		catch (Exception e)
		{
			result = LuaDLL.toluaL_exception(L, e, obj, "attempt to index Enemy on a nil value");
		}
		return result;
	}
	
	/// <summary>
	/// The Lua number is truncated to int before the assignment, so unit.CurrHP = 49.9 stores 49.
	/// No call to OnAttrChanged is made here.
	/// </summary>
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	private static int set_CurrHP(IntPtr L)
	{
		object obj = null;
		int result;
		try
		{
			obj = ToLua.ToObject(L, 1);
			AI_FightUnit ai_FightUnit = (AI_FightUnit)obj;
			int currHP = (int)LuaDLL.luaL_checknumber(L, 2);
			ai_FightUnit.CurrHP = currHP;
			result = 0;
		}
		catch (Exception e)
		{
			result = LuaDLL.toluaL_exception(L, e, obj, "attempt to index CurrHP on a nil value");
		}
		return result;
	}
}

/*
 * Exposes Skill to Lua scripts through a LuaState from the LuaInterface library. Register declares
 * the class, its methods and its fields; each static callback below is a Lua C function. A
 * callback reads its arguments from the Lua stack, calls into Skill, pushes any result and returns
 * how many values it pushed. Every callback wraps its work in try/catch and turns a .NET exception
 * into a Lua error through toluaL_exception. Getters take the Skill from stack slot 1, and setters
 * also take the new value from slot 2.
 */
using System;
using System.Text;
using LuaInterface;

public class SkillWrap
{
    /// <summary>
    /// BeginClass opens registration with object as the base type, and every RegFunction and RegVar
    /// must come before EndClass closes it. "New" is the Lua-side constructor and maps to
    /// _CreateSkill. "__tostring" uses the library's generic converter.
    /// </summary>
    public static void Register(LuaState L)
    {
        L.BeginClass(typeof(Skill), typeof(object));
        L.RegFunction("BuildLinks", BuildLinks);
        L.RegFunction("GetTakeEffect", GetTakeEffect);
        L.RegFunction("GetTakeEffectsCount", GetTakeEffectsCount);
        L.RegFunction("conStr", conStr);
        L.RegFunction("New", _CreateSkill);
        L.RegFunction("__tostring", ToLua.op_ToString);
        // A null setter makes a field read-only from Lua. Six fields get setters: TakeBoxObjs,
        // AddTakeBoxObj, ShifaAudioFxObj, ChufaAudioFxObj, ArmyDeadAudioObj and AddSkillTrigger.
        L.RegVar("AddSkillID", get_AddSkillID, null);
        L.RegVar("TakeBoxObjs", get_TakeBoxObjs, set_TakeBoxObjs);
        L.RegVar("AddTakeBoxObj", get_AddTakeBoxObj, set_AddTakeBoxObj);
        L.RegVar("IsLvUp", get_IsLvUp, null);
        L.RegVar("ZhandouliAdd", get_ZhandouliAdd, null);
        L.RegVar("ShifaAudioFxObj", get_ShifaAudioFxObj, set_ShifaAudioFxObj);
        L.RegVar("ChufaAudioFxObj", get_ChufaAudioFxObj, set_ChufaAudioFxObj);
        L.RegVar("RangeCanshu01", get_RangeCanshu01, null);
        L.RegVar("SkillNoteMin", get_SkillNoteMin, null);
        L.RegVar("SkillNote", get_SkillNote, null);
        L.RegVar("YinchangTime", get_YinchangTime, null);
        L.RegVar("ArmyDeadType", get_ArmyDeadType, null);
        L.RegVar("ArmyDeadAudio", get_ArmyDeadAudio, null);
        L.RegVar("ArmyDeadAudioObj", get_ArmyDeadAudioObj, set_ArmyDeadAudioObj);
        L.RegVar("Nengliangzhi", get_Nengliangzhi, null);
        L.RegVar("AddSkillTrigger", get_AddSkillTrigger, set_AddSkillTrigger);
        // Both effect arrays are read-only as fields. Lua can read them but cannot replace them
        // with another array.
        L.RegVar("TakeEffects", get_TakeEffects, null);
        L.RegVar("AddTakeEffects", get_AddTakeEffects, null);
        L.RegVar("id", get_id, null);
        L.RegVar("SkillType", get_SkillType, null);
        L.RegVar("Icon", get_Icon, null);
        L.RegVar("Name", get_Name, null);
        L.RegVar("IsShouDong", get_IsShouDong, null);
        L.RegVar("MaxLv", get_MaxLv, null);
        L.RegVar("SuperSkillWeight", get_SuperSkillWeight, null);
        L.RegVar("AtkTime", get_AtkTime, null);
        L.RegVar("Zhandouli", get_Zhandouli, null);
        L.RegVar("SkillTrigger", get_SkillTrigger, null);
        L.RegVar("HasShape", get_HasShape, null);
        L.EndClass();
    }

    /// <summary>
    /// The attribute marks the static method as callable from native code, which AOT builds such as
    /// IL2CPP need for functions handed to Lua.
    /// </summary>
    [MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
    static int _CreateSkill(IntPtr L)
    {
        try
        {
            // lua_gettop gives the number of arguments Lua passed. Only a call with exactly three,
            // such as Skill.New(sdata, reader, 5), builds a Skill; any other count falls through
            // to the error.
            int count = LuaDLL.lua_gettop(L);

            if (count == 3)
            {
                // CheckObject validates each slot against the expected type before the constructor
                // runs.
                SData_Skill arg0 = (SData_Skill)ToLua.CheckObject<SData_Skill>(L, 1);
                ITabReader arg1 = (ITabReader)ToLua.CheckObject<ITabReader>(L, 2);
                // Lua numbers arrive as double, and the cast truncates toward zero. So 2.9 becomes
                // effectBasic 2, and -1.5 becomes -1.
                int arg2 = (int)LuaDLL.luaL_checknumber(L, 3);
                Skill obj = new Skill(arg0, arg1, arg2);
                // The new Skill goes back to Lua, and returning 1 tells Lua that one value was
                // pushed.
                ToLua.PushObject(L, obj);
                return 1;
            }

            // Reached for any argument count other than three. The message names Skill.New so the
            // Lua error shows which call failed.
            return LuaDLL.luaL_throw(L, "invalid arguments to ctor method: Skill.New");
        }
        catch (Exception e)
        {
            // Exceptions from the constructor also become Lua errors here. Examples are a
            // non-Data_Skill argument or a null TakeEffects in the data.
            return LuaDLL.toluaL_exception(L, e);
        }
    }

    [MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
    static int BuildLinks(IntPtr L)
    {
        try
        {
            // Only one argument, the Skill itself, is allowed, so Lua calls this as
            // skill:BuildLinks().
            ToLua.CheckArgsCount(L, 1);
            Skill obj = (Skill)ToLua.CheckObject<Skill>(L, 1);
            obj.BuildLinks();
            // Returns 0 because nothing is pushed.
            return 0;
        }
        catch (Exception e)
        {
            return LuaDLL.toluaL_exception(L, e);
        }
    }

    [MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
    static int GetTakeEffect(IntPtr L)
    {
        try
        {
            ToLua.CheckArgsCount(L, 2);
            Skill obj = (Skill)ToLua.CheckObject<Skill>(L, 1);
            // The index goes straight to the C# array, so Lua callers must count from zero.
            // skill:GetTakeEffect(0) returns the first effect. An index equal to the count throws
            // IndexOutOfRangeException, which is reported as a Lua error.
            int arg0 = (int)LuaDLL.luaL_checknumber(L, 2);
            SkillEffect o = obj.GetTakeEffect(arg0);
            ToLua.PushObject(L, o);
            return 1;
        }
        catch (Exception e)
        {
            return LuaDLL.toluaL_exception(L, e);
        }
    }

    [MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
    static int GetTakeEffectsCount(IntPtr L)
    {
        try
        {
            ToLua.CheckArgsCount(L, 1);
            Skill obj = (Skill)ToLua.CheckObject<Skill>(L, 1);
            // Pushes 0 when TakeEffects is null, so a Lua loop from 0 to count-1 then runs no
            // times.
            int o = obj.GetTakeEffectsCount();
            LuaDLL.lua_pushinteger(L, o);
            return 1;
        }
        catch (Exception e)
        {
            return LuaDLL.toluaL_exception(L, e);
        }
    }

    [MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
    static int conStr(IntPtr L)
    {
        try
        {
            ToLua.CheckArgsCount(L, 1);
            Skill obj = (Skill)ToLua.CheckObject<Skill>(L, 1);
            StringBuilder o = obj.conStr();
            // Lua receives the StringBuilder object itself rather than a Lua string, unlike the
            // string fields, which use lua_pushstring.
            ToLua.PushSealed(L, o);
            return 1;
        }
        catch (Exception e)
        {
            return LuaDLL.toluaL_exception(L, e);
        }
    }

    [MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
    static int get_AddSkillID(IntPtr L)
    {
        // o is declared outside the try so the catch can pass whatever ToObject returned, possibly
        // null, to the exception helper with the nil-index message. Every getter and setter below
        // has this same shape.
        object o = null;

        try
        {
            o = ToLua.ToObject(L, 1);
            // A null o casts to a null Skill without error, so reading the field then throws
            // NullReferenceException, which the catch reports. A value that is not a Skill throws
            // InvalidCastException instead.
            Skill obj = (Skill)o;
            // No Skill constructor sets AddSkillID, so this returns 0 unless it was assigned after
            // construction.
            LuaDLL.lua_pushinteger(L, obj.AddSkillID);
            return 1;
        }
        catch (Exception e)
        {
            return LuaDLL.toluaL_exception(L, e, o, "attempt to index AddSkillID on a nil value");
        }
    }

    [MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
    static int get_TakeBoxObjs(IntPtr L)
    {
        object o = null;

        try
        {
            o = ToLua.ToObject(L, 1);
            Skill obj = (Skill)o;
            // Arrays go through ToLua.Push. TakeBoxObjs stays null until the setter below, or
            // other code, assigns it after construction.
            ToLua.Push(L, obj.TakeBoxObjs);
            return 1;
        }
        catch (Exception e)
        {
            return LuaDLL.toluaL_exception(L, e, o, "attempt to index TakeBoxObjs on a nil value");
        }
    }

    [MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
    static int get_AddTakeBoxObj(IntPtr L)
    {
        object o = null;

        try
        {
            o = ToLua.ToObject(L, 1);
            Skill obj = (Skill)o;
            // Has the same null default as TakeBoxObjs. Both box arrays have Lua setters because
            // no constructor fills them.
            ToLua.Push(L, obj.AddTakeBoxObj);
            return 1;
        }
        catch (Exception e)
        {
            return LuaDLL.toluaL_exception(L, e, o, "attempt to index AddTakeBoxObj on a nil value");
        }
    }

    [MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
    static int get_IsLvUp(IntPtr L)
    {
        object o = null;

        try
        {
            o = ToLua.ToObject(L, 1);
            Skill obj = (Skill)o;
            // IsLvUp stays false on every newly built Skill until something assigns it.
            LuaDLL.lua_pushboolean(L, obj.IsLvUp);
            return 1;
        }
        catch (Exception e)
        {
            return LuaDLL.toluaL_exception(L, e, o, "attempt to index IsLvUp on a nil value");
        }
    }

    [MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
    static int get_ZhandouliAdd(IntPtr L)
    {
        object o = null;

        try
        {
            o = ToLua.ToObject(L, 1);
            Skill obj = (Skill)o;
            // The float is widened to a Lua number. ZhandouliAdd is 0 until assigned, since no
            // constructor sets it.
            LuaDLL.lua_pushnumber(L, obj.ZhandouliAdd);
            return 1;
        }
        catch (Exception e)
        {
            return LuaDLL.toluaL_exception(L, e, o, "attempt to index ZhandouliAdd on a nil value");
        }
    }

    [MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
    static int get_ShifaAudioFxObj(IntPtr L)
    {
        object o = null;

        try
        {
            o = ToLua.ToObject(L, 1);
            Skill obj = (Skill)o;
            // Lua gets the same AudioFxInfo instance that the constructor took from Data_Skill, so
            // that object is shared, not copied.
            ToLua.PushObject(L, obj.ShifaAudioFxObj);
            return 1;
        }
        catch (Exception e)
        {
            return LuaDLL.toluaL_exception(L, e, o, "attempt to index ShifaAudioFxObj on a nil value");
        }
    }

    [MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
    static int get_ChufaAudioFxObj(IntPtr L)
    {
        object o = null;

        try
        {
            o = ToLua.ToObject(L, 1);
            Skill obj = (Skill)o;
            // Like ShifaAudioFxObj, this exposes the instance shared with the source data.
            ToLua.PushObject(L, obj.ChufaAudioFxObj);
            return 1;
        }
        catch (Exception e)
        {
            return LuaDLL.toluaL_exception(L, e, o, "attempt to index ChufaAudioFxObj on a nil value");
        }
    }

    [MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
    static int get_RangeCanshu01(IntPtr L)
    {
        object o = null;

        try
        {
            o = ToLua.ToObject(L, 1);
            Skill obj = (Skill)o;
            // RangeCanshu01 is a short but goes out through lua_pushnumber, not lua_pushinteger as
            // the int fields do. SuperSkillWeight and Nengliangzhi are pushed the same way.
            LuaDLL.lua_pushnumber(L, obj.RangeCanshu01);
            return 1;
        }
        catch (Exception e)
        {
            return LuaDLL.toluaL_exception(L, e, o, "attempt to index RangeCanshu01 on a nil value");
        }
    }

    [MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
    static int get_SkillNoteMin(IntPtr L)
    {
        object o = null;

        try
        {
            o = ToLua.ToObject(L, 1);
            Skill obj = (Skill)o;
            // Strings are handed to Lua through lua_pushstring. SkillNote and Icon below are
            // pushed the same way.
            LuaDLL.lua_pushstring(L, obj.SkillNoteMin);
            return 1;
        }
        catch (Exception e)
        {
            return LuaDLL.toluaL_exception(L, e, o, "attempt to index SkillNoteMin on a nil value");
        }
    }

    [MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
    static int get_SkillNote(IntPtr L)
    {
        object o = null;

        try
        {
            o = ToLua.ToObject(L, 1);
            Skill obj = (Skill)o;
            LuaDLL.lua_pushstring(L, obj.SkillNote);
            return 1;
        }
        catch (Exception e)
        {
            return LuaDLL.toluaL_exception(L, e, o, "attempt to index SkillNote on a nil value");
        }
    }

    [MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
    static int get_YinchangTime(IntPtr L)
    {
        object o = null;

        try
        {
            o = ToLua.ToObject(L, 1);
            Skill obj = (Skill)o;
            // YinchangTime is a float and is pushed as a Lua number with its value unchanged.
            LuaDLL.lua_pushnumber(L, obj.YinchangTime);
            return 1;
        }
        catch (Exception e)
        {
            return LuaDLL.toluaL_exception(L, e, o, "attempt to index YinchangTime on a nil value");
        }
    }

    [MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
    static int get_ArmyDeadType(IntPtr L)
    {
        object o = null;

        try
        {
            o = ToLua.ToObject(L, 1);
            Skill obj = (Skill)o;
            // Enum fields such as ArmyDeadType and SkillType go through ToLua.Push rather than a
            // primitive push call.
            ToLua.Push(L, obj.ArmyDeadType);
            return 1;
        }
        catch (Exception e)
        {
            return LuaDLL.toluaL_exception(L, e, o, "attempt to index ArmyDeadType on a nil value");
        }
    }

    [MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
    static int get_ArmyDeadAudio(IntPtr L)
    {
        object o = null;

        try
        {
            o = ToLua.ToObject(L, 1);
            Skill obj = (Skill)o;
            // The int is copied from data.ArmyDeadAudio at construction and pushed as an integer.
            LuaDLL.lua_pushinteger(L, obj.ArmyDeadAudio);
            return 1;
        }
        catch (Exception e)
        {
            return LuaDLL.toluaL_exception(L, e, o, "attempt to index ArmyDeadAudio on a nil value");
        }
    }

    [MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
    static int get_ArmyDeadAudioObj(IntPtr L)
    {
        object o = null;

        try
        {
            o = ToLua.ToObject(L, 1);
            Skill obj = (Skill)o;
            // The DeadAudioInfo pushed here is the instance taken from the source data, unless the
            // setter below has replaced it.
            ToLua.PushObject(L, obj.ArmyDeadAudioObj);
            return 1;
        }
        catch (Exception e)
        {
            return LuaDLL.toluaL_exception(L, e, o, "attempt to index ArmyDeadAudioObj on a nil value");
        }
    }

    [MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
    static int get_Nengliangzhi(IntPtr L)
    {
        object o = null;

        try
        {
            o = ToLua.ToObject(L, 1);
            Skill obj = (Skill)o;
            LuaDLL.lua_pushnumber(L, obj.Nengliangzhi);
            return 1;
        }
        catch (Exception e)
        {
            return LuaDLL.toluaL_exception(L, e, o, "attempt to index Nengliangzhi on a nil value");
        }
    }

    [MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
    static int get_AddSkillTrigger(IntPtr L)
    {
        object o = null;

        try
        {
            o = ToLua.ToObject(L, 1);
            Skill obj = (Skill)o;
            // Shared with the source data in the same way as SkillTrigger. Unlike SkillTrigger, it
            // can be replaced for this Skill through set_AddSkillTrigger.
            ToLua.PushObject(L, obj.AddSkillTrigger);
            return 1;
        }
        catch (Exception e)
        {
            return LuaDLL.toluaL_exception(L, e, o, "attempt to index AddSkillTrigger on a nil value");
        }
    }

    [MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
    static int get_TakeEffects(IntPtr L)
    {
        object o = null;

        try
        {
            o = ToLua.ToObject(L, 1);
            Skill obj = (Skill)o;
            // Pushes the whole SkillEffect array. Its length equals the source TakeEffects length
            // and what GetTakeEffectsCount returns.
            ToLua.Push(L, obj.TakeEffects);
            return 1;
        }
        catch (Exception e)
        {
            return LuaDLL.toluaL_exception(L, e, o, "attempt to index TakeEffects on a nil value");
        }
    }

    [MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
    static int get_AddTakeEffects(IntPtr L)
    {
        object o = null;

        try
        {
            o = ToLua.ToObject(L, 1);
            Skill obj = (Skill)o;
            // No constructor fills AddTakeEffects, so it is null unless assigned after
            // construction; that is why Skill.BuildLinks checks it.
            ToLua.Push(L, obj.AddTakeEffects);
            return 1;
        }
        catch (Exception e)
        {
            return LuaDLL.toluaL_exception(L, e, o, "attempt to index AddTakeEffects on a nil value");
        }
    }

    [MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
    static int get_id(IntPtr L)
    {
        object o = null;

        try
        {
            o = ToLua.ToObject(L, 1);
            Skill obj = (Skill)o;
            // id is copied from data.id once and cannot be changed from Lua.
            LuaDLL.lua_pushinteger(L, obj.id);
            return 1;
        }
        catch (Exception e)
        {
            return LuaDLL.toluaL_exception(L, e, o, "attempt to index id on a nil value");
        }
    }

    [MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
    static int get_SkillType(IntPtr L)
    {
        object o = null;

        try
        {
            o = ToLua.ToObject(L, 1);
            Skill obj = (Skill)o;
            ToLua.Push(L, obj.SkillType);
            return 1;
        }
        catch (Exception e)
        {
            return LuaDLL.toluaL_exception(L, e, o, "attempt to index SkillType on a nil value");
        }
    }

    [MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
    static int get_Icon(IntPtr L)
    {
        object o = null;

        try
        {
            o = ToLua.ToObject(L, 1);
            Skill obj = (Skill)o;
            LuaDLL.lua_pushstring(L, obj.Icon);
            return 1;
        }
        catch (Exception e)
        {
            return LuaDLL.toluaL_exception(L, e, o, "attempt to index Icon on a nil value");
        }
    }

    [MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
    static int get_Name(IntPtr L)
    {
        object o = null;

        try
        {
            o = ToLua.ToObject(L, 1);
            Skill obj = (Skill)o;
            LuaDLL.lua_pushstring(L, obj.Name);
            return 1;
        }
        catch (Exception e)
        {
            return LuaDLL.toluaL_exception(L, e, o, "attempt to index Name on a nil value");
        }
    }

    [MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
    static int get_IsShouDong(IntPtr L)
    {
        object o = null;

        try
        {
            o = ToLua.ToObject(L, 1);
            Skill obj = (Skill)o;
            LuaDLL.lua_pushboolean(L, obj.IsShouDong);
            return 1;
        }
        catch (Exception e)
        {
            return LuaDLL.toluaL_exception(L, e, o, "attempt to index IsShouDong on a nil value");
        }
    }

    [MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
    static int get_MaxLv(IntPtr L)
    {
        object o = null;

        try
        {
            o = ToLua.ToObject(L, 1);
            Skill obj = (Skill)o;
            LuaDLL.lua_pushinteger(L, obj.MaxLv);
            return 1;
        }
        catch (Exception e)
        {
            return LuaDLL.toluaL_exception(L, e, o, "attempt to index MaxLv on a nil value");
        }
    }

    [MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
    static int get_SuperSkillWeight(IntPtr L)
    {
        object o = null;

        try
        {
            o = ToLua.ToObject(L, 1);
            Skill obj = (Skill)o;
            // The short is pushed as a Lua number, in the same way as RangeCanshu01.
            LuaDLL.lua_pushnumber(L, obj.SuperSkillWeight);
            return 1;
        }
        catch (Exception e)
        {
            return LuaDLL.toluaL_exception(L, e, o, "attempt to index SuperSkillWeight on a nil value");
        }
    }

    [MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
    static int get_AtkTime(IntPtr L)
    {
        object o = null;

        try
        {
            o = ToLua.ToObject(L, 1);
            Skill obj = (Skill)o;
            LuaDLL.lua_pushnumber(L, obj.AtkTime);
            return 1;
        }
        catch (Exception e)
        {
            return LuaDLL.toluaL_exception(L, e, o, "attempt to index AtkTime on a nil value");
        }
    }

    [MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
    static int get_Zhandouli(IntPtr L)
    {
        object o = null;

        try
        {
            o = ToLua.ToObject(L, 1);
            Skill obj = (Skill)o;
            LuaDLL.lua_pushinteger(L, obj.Zhandouli);
            return 1;
        }
        catch (Exception e)
        {
            return LuaDLL.toluaL_exception(L, e, o, "attempt to index Zhandouli on a nil value");
        }
    }

    [MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
    static int get_SkillTrigger(IntPtr L)
    {
        object o = null;

        try
        {
            o = ToLua.ToObject(L, 1);
            Skill obj = (Skill)o;
            // SkillTrigger has no setter, so Lua cannot replace it. The pushed instance is the one
            // the constructor took from Data_Skill.
            ToLua.PushObject(L, obj.SkillTrigger);
            return 1;
        }
        catch (Exception e)
        {
            return LuaDLL.toluaL_exception(L, e, o, "attempt to index SkillTrigger on a nil value");
        }
    }

    [MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
    static int get_HasShape(IntPtr L)
    {
        object o = null;

        try
        {
            o = ToLua.ToObject(L, 1);
            Skill obj = (Skill)o;
            LuaDLL.lua_pushboolean(L, obj.HasShape);
            return 1;
        }
        catch (Exception e)
        {
            return LuaDLL.toluaL_exception(L, e, o, "attempt to index HasShape on a nil value");
        }
    }

    [MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
    static int set_TakeBoxObjs(IntPtr L)
    {
        object o = null;

        try
        {
            o = ToLua.ToObject(L, 1);
            Skill obj = (Skill)o;
            // CheckObjectArray converts the Lua value in slot 2 into a SkillBoxInfo array. The
            // assignment replaces the whole array reference rather than editing existing elements.
            obj.TakeBoxObjs = ToLua.CheckObjectArray<SkillBoxInfo>(L, 2);
            // Setters push nothing, so they return 0.
            return 0;
        }
        catch (Exception e)
        {
            // The catch reuses the nil-index message, so a failed write is also reported with
            // "index" wording.
            return LuaDLL.toluaL_exception(L, e, o, "attempt to index TakeBoxObjs on a nil value");
        }
    }

    [MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
    static int set_AddTakeBoxObj(IntPtr L)
    {
        object o = null;

        try
        {
            o = ToLua.ToObject(L, 1);
            Skill obj = (Skill)o;
            // Works the same way as set_TakeBoxObjs, writing AddTakeBoxObj.
            obj.AddTakeBoxObj = ToLua.CheckObjectArray<SkillBoxInfo>(L, 2);
            return 0;
        }
        catch (Exception e)
        {
            return LuaDLL.toluaL_exception(L, e, o, "attempt to index AddTakeBoxObj on a nil value");
        }
    }

    [MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
    static int set_ShifaAudioFxObj(IntPtr L)
    {
        object o = null;

        try
        {
            o = ToLua.ToObject(L, 1);
            Skill obj = (Skill)o;
            // Assigning here replaces only this Skill's reference. The AudioFxInfo still held by
            // the source Data_Skill keeps its old object.
            obj.ShifaAudioFxObj = (AudioFxInfo)ToLua.CheckObject<AudioFxInfo>(L, 2);
            return 0;
        }
        catch (Exception e)
        {
            return LuaDLL.toluaL_exception(L, e, o, "attempt to index ShifaAudioFxObj on a nil value");
        }
    }

    [MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
    static int set_ChufaAudioFxObj(IntPtr L)
    {
        object o = null;

        try
        {
            o = ToLua.ToObject(L, 1);
            Skill obj = (Skill)o;
            // Works the same way as set_ShifaAudioFxObj, replacing only this Skill's reference.
            obj.ChufaAudioFxObj = (AudioFxInfo)ToLua.CheckObject<AudioFxInfo>(L, 2);
            return 0;
        }
        catch (Exception e)
        {
            return LuaDLL.toluaL_exception(L, e, o, "attempt to index ChufaAudioFxObj on a nil value");
        }
    }

    [MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
    static int set_ArmyDeadAudioObj(IntPtr L)
    {
        object o = null;

        try
        {
            o = ToLua.ToObject(L, 1);
            Skill obj = (Skill)o;
            // The new DeadAudioInfo replaces this Skill's reference. The instance shared with the
            // source data is not changed.
            obj.ArmyDeadAudioObj = (DeadAudioInfo)ToLua.CheckObject<DeadAudioInfo>(L, 2);
            return 0;
        }
        catch (Exception e)
        {
            return LuaDLL.toluaL_exception(L, e, o, "attempt to index ArmyDeadAudioObj on a nil value");
        }
    }

    [MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
    static int set_AddSkillTrigger(IntPtr L)
    {
        object o = null;

        try
        {
            o = ToLua.ToObject(L, 1);
            Skill obj = (Skill)o;
            // The new SkillTriggerInfo replaces this Skill's reference to the trigger shared with
            // the source data.
            obj.AddSkillTrigger = (SkillTriggerInfo)ToLua.CheckObject<SkillTriggerInfo>(L, 2);
            return 0;
        }
        catch (Exception e)
        {
            return LuaDLL.toluaL_exception(L, e, o, "attempt to index AddSkillTrigger on a nil value");
        }
    }
}

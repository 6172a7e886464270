/*
 * Static pass-throughs that let Lua fetch skill and skill-effect records by id from the
 * SData_Skill singleton.
 */
using DG.Tweening;
using LuaInterface;
using System;

public class LuaSData_Skill
{
    public static Skill GetSkill(int id)
    {
        return MonoEX.Singleton<SData_Skill>.Single.Get(id);
    }
    public static SkillEffect GetSkillEffect(int id)
    {
        return MonoEX.Singleton<SData_Skill>.Single.GetEffect(id);
    }

}

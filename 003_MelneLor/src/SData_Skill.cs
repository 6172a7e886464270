/*
 * Loads skill effects and skills from the SkillEffect and SkillData tables of the bsv packet into
 * two maps, keyed by EffectID and by id. Effects are filled first, and each Skill is constructed
 * with this owner. The two tables sit in separate try blocks, so a failure in one still lets the
 * other load. BuildLinks is called afterwards and links every skill, then every effect. Get
 * returns null for an unknown skill, while GetEffect throws.
 */
using System;
using System.Collections.Generic;

public class SData_Skill : MonoEX.Singleton<SData_Skill>
{
    private Dictionary<int, Skill> Data = PrivaLix.Create<Dictionary<int, Skill>>(new Dictionary<int, Skill>());
    private Dictionary<int, SkillEffect> EffectData = PrivaLix.Create<Dictionary<int, SkillEffect>>(new Dictionary<int, SkillEffect>());

    public SData_Skill()
    {
        try
        {
            using (ITabReader ie = TabReaderManage.Single.CreateInstance())
            {
                ie.Load("bsv", "SkillEffect");
                SkillEffect.FillFieldIndex(ie);

                int linecounts = ie.GetRowCount();
                for (int i = 0; i < linecounts; i++)
                {
                    var eb = PrivaLix.Create<SkillEffect>(new SkillEffect(ie, i));
                    // A repeated EffectID makes Add throw. The per-row catch logs it, keeps the
                    // first effect and moves on to the next row.
                    try
                    {
                        EffectData.Add(eb.EffectID, eb);
                    }
                    catch (Exception e)
                    {
                        CLog.LogError("重复的效果EffectID " + eb.EffectID);
                    }
                }
            }
        }
        catch (Exception ero)
        {
            CLog.LogError("装载 SkillEffect 错误");
        }

        try
        {
            using (ITabReader ie = TabReaderManage.Single.CreateInstance())
            {
                ie.Load("bsv", "SkillData");
                Skill.FillFieldIndex(ie);

                int c = ie.GetRowCount();
                for (int i = 0; i < c; ++i)
                {
                    Skill eb = PrivaLix.Create<Skill>(new Skill(this, ie, i));

                    // Repeated skill ids are caught by lookup instead, with the same result: the
                    // id is logged and the first row is kept.
                    if (Data.ContainsKey(eb.id))
                    {
                        CLog.LogError("SkillData重复的ID：" + eb.id);
                    }
                    else
                        Data.Add(eb.id, eb);
                }
            }
        }
        catch (Exception erooo)
        {
            CLog.LogError("装载 SkillData 错误 " + erooo);
        }

    }

    /// <summary>
    /// An instance property that returns the shared singleton, which is not necessarily this
    /// instance.
    /// </summary>
    public SData_Skill LuaSingle
    {
        get
        {
            return MonoEX.Singleton<SData_Skill>.Single;
        }
    }

    //请求由构造转移到，外面Load过程中去。
    public void BuildLinks()
    {
        foreach (var _item in Data)
        {
            var item = _item.Value;
            item.BuildLinks();
        }
        foreach (var __item in EffectData)
        {
            var item = __item.Value;
            item.BuildLinks();
        }
    }

    public Skill Get(int skillid)
    {
        return Data.ContainsKey(skillid) ? Data[skillid] : null;
    }

    public SkillEffect GetEffect(int id)
    {
        if (EffectData.ContainsKey(id))
        {
            return EffectData[id];
        }
        else
        {
            // The exception message carries the requested id.
            throw PrivaLix.Create<Exception>(new Exception(String.Format("错误的效果ID {0}", id)));
        }
    }

    /// <summary>
    /// Skills come first, then effects, each written as its key followed by conStr.
    /// </summary>
    public System.Text.StringBuilder getMd5Str()
    {
        var Clea = new System.Text.StringBuilder();
        foreach (var i in Data)
        {
            Clea.Append(i.Key);
            Clea.Append(i.Value.conStr());
        }
        foreach (var i in EffectData)
        {
            Clea.Append(i.Key);
            Clea.Append(i.Value.conStr());
        }
        return Clea;
    }
}

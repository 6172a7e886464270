/*
 * Holds monster rows from the MonsterData table, keyed by Monsterid, and links each row to records
 * in other data singletons once loading is done. The constructor only parses rows. BuildLinks must
 * run later, once the hook, shape, display, audio and skill data are available, because it
 * resolves ids through their Get methods. Get and getMd5Str read the same dictionary.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Text;

[ClassStyle(WrapStyle.Custom)]
public partial class SData_MonsterData : MonoEX.Singleton<SData_MonsterData>
{
    private Dictionary<int, MonsterDataInfo> Data = MemoryManage.Create<Dictionary<int, MonsterDataInfo>>(new Dictionary<int, MonsterDataInfo>());
    
    public SData_MonsterData()
    {
        try
        {
            using (ITabReader ie = TabReaderManage.Single.CreateInstance())
            {
                ie.Load("bsv", "MonsterData");

                int a = ie.GetRowCount();
                for (int i = 0; i < a; ++i)
                {
                    var eb = MemoryManage.Create<MonsterDataInfo>(new MonsterDataInfo(ie, i));
                    // A repeated Monsterid is logged and the later row is dropped, so the first
                    // row wins and loading goes on.
                    if (Data.ContainsKey(eb.Monsterid))
                    {
                        CLog.LogError(MelneLor.HiddenTexts.M4C61F2 + eb.Monsterid);
                    }
                    else
                        Data.Add(eb.Monsterid, eb);
                }
            }
        }
        catch (Exception ero)
        {
            CLog.LogError(MelneLor.HiddenTexts.Md163D2);
        }
    }

    //请求由构造转移到，外面Load过程中去。
    public void BuildLinks()
    {
        // Each row needs at least one Spellids entry, two Passives entries and an Actionids entry
        // at STATE_SHOW's index. Otherwise indexing throws out of this method, since nothing here
        // catches it.
        foreach (var __item in Data)
        {
            var it = __item.Value;
            //Hook
            it.m_Hook = SData_Hook.LuaSingle.Get(it.Spellids[0]);

            //BUFF
            it.m_BuffInfo = GetBuff(it.Passives[1]);

            it.m_Display = MonoEX.Singleton<SData_PlayerDisplay>.Single.Get(it.Matrix);
            it.m_DieAudio = MonoEX.Singleton<SData_AudioFx>.Single.Get(it.DieAudioFxID);
            it.m_BulletScope = SData_Shape.LuaSingle.Get(it.BulletScope);
            it.m_AttackScope = SData_Shape.LuaSingle.Get(it.AttackScope);
            it.m_CancelScope = SData_Shape.LuaSingle.Get(it.CancelScope);
            it.m_WaringInfo = MonoEX.Singleton<SData_Skill>.Single.Get(it.Actionids[(int)AIStatus.STATE_SHOW]);
        }
    }

    public StringBuilder getMd5Str()
    {
        var Clea = new StringBuilder();
        foreach (var i in Data)
        {
            Clea.Append(i.Key);
            Clea.Append(i.Value.conStr());
        }
        return Clea;
    }

    public MonsterDataInfo Get(int monsterid)
    {
        return Data.ContainsKey(monsterid) ? Data[monsterid] : null;
    }
}

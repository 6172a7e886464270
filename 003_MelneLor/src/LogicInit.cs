using System;
using System.Collections;
using System.Collections.Generic;
using MonoEX;

/// <summary>
/// Loads the game's tables. InitLogic (a coroutine) first loads the table packets, then builds one
/// table a frame and finally links the rows across tables; LogicInitProgress runs from 0 to 1 along
/// the way. Go does the same at once, from packets already loaded, and returns the number of steps
/// done. TabReaderManage must already exist (Module_U3DEX.Init makes it).
/// </summary>
public static class LogicInit
{
    /// <summary>
    /// The packets the tables are read from.
    /// </summary>
    static readonly string[] TabPackets = { "bsv", "csv" };

    static float m_Progress = 0f;

    public static float LogicInitProgress { get { return m_Progress; } }

    /// <summary>
    /// Text and lookup tables first, then the tables whose rows link to them, then the links.
    /// </summary>
    static Action[] Steps()
    {
        return new Action[]
        {
            Singleton<SData_Id2String>.AutoInstance,
            Singleton<Sdata_IllegalWord>.AutoInstance,
            Singleton<SData_LoadingTips>.AutoInstance,
            Singleton<SData_YonghuXieyi>.AutoInstance,
            Singleton<SData_Audio>.AutoInstance,
            Singleton<SData_Vibration>.AutoInstance,
            Singleton<SData_Texiao>.AutoInstance,
            Singleton<SData_AudioFx>.AutoInstance,
            Singleton<SData_DeadAudio>.AutoInstance,
            Singleton<SData_GrowWithLv>.AutoInstance,
            Singleton<SData_SkillRange>.AutoInstance,
            Singleton<SData_SkillTrigger>.AutoInstance,
            Singleton<SData_SkillArrive>.AutoInstance,
            Singleton<SData_Skill>.AutoInstance,
            Singleton<SData_SkillBox>.AutoInstance,
            () => new SData_BuffData(),
            () => new SData_BuffMath(),
            () =>
            {
                Singleton<SData_AudioFx>.Single.BuildLinks();
                Singleton<SData_SkillArrive>.Single.BuildLinks();
                Singleton<SData_SkillBox>.Single.BuildLinks();
                Singleton<SData_Skill>.Single.BuildLinks();
            },
        };
    }

    public static int Go()
    {
        Action[] steps = Steps();
        for (int i = 0; i < steps.Length; i++)
        {
            steps[i]();
            m_Progress = (i + 1f) / steps.Length;
        }
        return steps.Length;
    }

    public static IEnumerator InitLogic()
    {
        m_Progress = 0f;
        PacketLoader loader = PacketLoader.BuildLoader(new List<string>(TabPackets));
        while (!loader.Ready)
        {
            yield return null;
        }
        Action[] steps = Steps();
        for (int i = 0; i < steps.Length; i++)
        {
            steps[i]();
            m_Progress = (i + 1f) / steps.Length;
            yield return null;
        }
    }
}

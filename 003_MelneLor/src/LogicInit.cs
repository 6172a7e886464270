using System;
using System.Collections;
using System.Collections.Generic;
using System.Reflection;

/// <summary>
/// Loads the game's tables. InitLogic (a coroutine) first loads the table packets, then builds one
/// table a frame and finally links the rows across tables (each table's BuildLinks);
/// LogicInitProgress runs from 0 to 1 along the way. Go does the same at once, from packets
/// already loaded, and returns the number of tables built. TabReaderManage must already exist
/// (Module_U3DEX.Init makes it).
/// </summary>
public static class LogicInit
{
    /// <summary>
    /// The packets the tables are read from.
    /// </summary>
    static readonly string[] TabPackets = { "bsv", "csv" };

    /// <summary>
    /// The table classes in load order: text first, then the tables whose rows others link to. A
    /// MonoEX.Singleton table is built with AutoInstance, the others (which set their own Single)
    /// with their constructor. A name that is not a class of this assembly is skipped.
    /// </summary>
    static readonly string[] Tables =
    {
        "SData_Id2String", "Sdata_IllegalWord", "SData_LoadingTips", "SData_YonghuXieyi",
        "SData_Audio", "SData_Vibration", "SData_Texiao", "SData_AudioFx", "SData_DeadAudio",
        "SData_AnimaTemplate", "SData_AvatarAct", "SData_AvatarStyle", "SData_PlayerDisplay",
        "SData_UIModelDisplay", "SData_UIModelHorseDisplay", "SData_GuildWarFx",
        "SData_MapConstantData", "SData_MapData", "SData_SenceDefine",
        "SData_GrowWithLv", "SData_FightKeyValueMath", "SData_FightKeyValue",
        "SData_EquipSkillKu", "SData_EquipAttrKu", "SData_EquipData",
        "SData_SkillRange", "SData_SkillTrigger", "SData_SkillArrive", "SData_Skill", "SData_SkillBox",
        "SData_BuffData", "SData_BuffMath", "SData_Shape", "SData_Hook",
        "SData_HeroData", "SData_MonsterData", "SData_Army", "SData_Zhenfa",
        "SData_RangeXingzhuang", "SData_DamoxingYindao",
        "SData_GWStrongHoldData", "SData_LessonData",
    };

    static float m_Progress = 0f;

    public static float LogicInitProgress { get { return m_Progress; } }

    static List<Type> TableTypes()
    {
        List<Type> types = new List<Type>();
        Assembly assembly = typeof(LogicInit).Assembly;
        foreach (string name in Tables)
        {
            Type t = assembly.GetType(name);
            if (t != null) types.Add(t);
        }
        return types;
    }

    static Type SingletonOf(Type table)
    {
        for (Type t = table.BaseType; t != null; t = t.BaseType)
        {
            if (t.IsGenericType && t.GetGenericTypeDefinition() == typeof(MonoEX.Singleton<>)) return t;
        }
        return null;
    }

    /// <summary>
    /// Builds one table; a table that is already built is kept. A table whose constructor throws
    /// (SData_RangeXingzhuang and SData_DamoxingYindao without their file) is logged and left out.
    /// </summary>
    static void Build(Type table)
    {
        try
        {
            Type singleton = SingletonOf(table);
            if (singleton != null)
            {
                singleton.GetMethod("AutoInstance").Invoke(null, null);
            }
            else if (table.GetField("Single", BindingFlags.Public | BindingFlags.Static).GetValue(null) == null)
            {
                Activator.CreateInstance(table);
            }
        }
        catch (TargetInvocationException e)
        {
            CLog.LogError("装载 " + table.Name + " 错误" + e.InnerException);
        }
    }

    static void BuildLinks(List<Type> types)
    {
        foreach (Type table in types)
        {
            MethodInfo links = table.GetMethod("BuildLinks", Type.EmptyTypes);
            if (links == null || links.IsStatic) continue;
            Type singleton = SingletonOf(table);
            object single = singleton != null
                ? singleton.GetProperty("Single").GetValue(null)
                : table.GetField("Single", BindingFlags.Public | BindingFlags.Static).GetValue(null);
            if (single == null) continue;
            try
            {
                links.Invoke(single, null);
            }
            catch (TargetInvocationException e)
            {
                CLog.LogError("BuildLinks " + table.Name + " 错误" + e.InnerException);
            }
        }
    }

    public static int Go()
    {
        List<Type> types = TableTypes();
        for (int i = 0; i < types.Count; i++)
        {
            Build(types[i]);
            m_Progress = (i + 1f) / (types.Count + 1);
        }
        BuildLinks(types);
        m_Progress = 1f;
        return types.Count;
    }

    public static IEnumerator InitLogic()
    {
        m_Progress = 0f;
        PacketLoader loader = PacketLoader.BuildLoader(new List<string>(TabPackets));
        while (!loader.Ready)
        {
            yield return null;
        }
        List<Type> types = TableTypes();
        for (int i = 0; i < types.Count; i++)
        {
            Build(types[i]);
            m_Progress = (i + 1f) / (types.Count + 1);
            yield return null;
        }
        BuildLinks(types);
        m_Progress = 1f;
    }
}

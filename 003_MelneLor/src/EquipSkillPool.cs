/*
 * Reads one row of the equipment skill pool table into two integers: the pool group number and its
 * initial skill.
 */
using UnityEngine;

/// <summary>
/// 装备技能池表
/// </summary>
public class EquipSkillPool
{
    //技能池组编号
    public readonly int KuID;

    //初始技能
    public readonly int KuSkill;

    internal static short IKuID;

    internal static short IKuSkill;

    public EquipSkillPool(ITabReader reader, int row)
    {
        // Column indices live in static fields shared by all instances, so each construction
        // re-resolves them from the given reader before reading this row.
        FillFieldIndex(reader);

        KuID = reader.GetI32(IKuID, row);
        KuSkill = reader.GetI32(IKuSkill, row);
    }

    internal static void FillFieldIndex(ITabReader reader)
    {
        IKuID = reader.ColumnName2Index("KuID");
        IKuSkill = reader.ColumnName2Index("KuSkill");
    }
}

/*
 * An equipment attribute's roll range, drawn through the equipment data's RandomInt.
 */
using global::System;
using global::UnityEngine;

public struct AttrInfItem
{
    public EquipAttrType type;
    public float MinVal;
    public float MaxVal;
    public int Pinzhi;

    public float getRandom()
    {
        // Only MinVal picks the branch. Below 1, both bounds are scaled by 100, so 0.25 to 0.5
        // becomes RandomInt(25, 50) divided by 100.
        if (MinVal >= 1)
        {
            return MonoEX.Singleton<SData_EquipData>.Single.RandomInt((int)MinVal, (int)MaxVal);
        }
        float num = MinVal * 100f;
        float num2 = MaxVal * 100f;
        return MonoEX.Singleton<SData_EquipData>.Single.RandomInt((int)num, (int)num2) / 100f;
    }
}

/*
 * Holds one fight formation's position, focus position, back-row start index and unit array, and
 * concatenates them into a formation string.
 */
using System;

public class FightFormation
{
    /** 位置（0是主将、前排） */
    public Byte id;
    /** 关注的位置 */
    public Byte focusID;
    /** 起使气质士兵索引(后排索引) */
    public Int16 QiZhiSBIndex = 0;
    /** 单位 */
    public UnitsInfo[] units;

    /** 转换为队形字符串 */
    public System.Text.StringBuilder conStr()
    {
        System.Text.StringBuilder t_str = new System.Text.StringBuilder();
        t_str.Append(id);
        t_str.Append(focusID);
        t_str.Append(QiZhiSBIndex);
        // A null units array yields only the three header values; nothing separates the values, so
        // id 1, focusID 2 and index 0 give "120".
        for (int j = 0; j < (this.units == null ? 0 : this.units.Length); j++)
        {
            t_str.Append(this.units[j]); ;
        }

        return t_str;
    }
}

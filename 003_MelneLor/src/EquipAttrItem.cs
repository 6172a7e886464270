/*
 * Represents one equipment attribute entry as a value type and converts it to and from the text
 * form type-influence-value-quality, with several entries joined by semicolons. Parse splits on
 * '-' and needs exactly four numeric parts. ToString writes the same order, so its output parses
 * back. ParseList and ListToString apply these to a ';'-separated list.
 */
using System;
using System.Collections.Generic;

public struct EquipAttrItem
{
    public EquipAttrType attrType;

    public float _attrValue;

    //加成类型
    public EquipAddAttrType InfluenceType;

    public int _pinzhi;
    /// <summary>
    /// 获取属性的加成类型
    /// </summary>
    /// <returns></returns>
    public EquipAddAttrType reEquipAddAttrType()
    {
        // The value is truncated before the sign test, so 1.7 gives Value while 0.5, 0 and
        // negatives give Percentage; InfluenceType is not consulted.
        int arValue = (int)this._attrValue;
        if (arValue > 0)
        {
            return EquipAddAttrType.Value;
        }
        else
        {
            return EquipAddAttrType.Percentage;
        }
    }

    public static EquipAttrItem Parse(string str)
    {
        if (string.IsNullOrEmpty(str))
        {
            throw MemoryManage.Create<Exception>(new Exception(string.Format("无法解析的字符串:{0}", str)));
        }

        string[] list = str.Split(new char[] { '-' });

        if (list.Length != 4) 
        {
            throw MemoryManage.Create<Exception>(new Exception(string.Format("无法解析的字符串:{0}", str)));
        }

        // For example, "3-1-12.5-2" gives attrType 3, InfluenceType 1, value 12.5 and quality 2.
        // Non-numeric parts make int.Parse or float.Parse throw.
        EquipAttrType attrType = (EquipAttrType) int.Parse(list[0]);
        EquipAddAttrType type = (EquipAddAttrType) int.Parse(list[1]);

        float attrValue = float.Parse(list[2]);
        int pinzhi = int.Parse(list[3]);

        return MemoryManage.Create<EquipAttrItem>(new EquipAttrItem() {
            attrType = attrType,
            _attrValue = attrValue,
            InfluenceType = type,
            _pinzhi = pinzhi,
        });
    }


    public override string ToString()
    {
        return string.Format("{0}-{1}-{2}-{3}", ((int)attrType).ToString(), ((int)InfluenceType).ToString(), _attrValue.ToString(), _pinzhi.ToString());
    }

    public static string ListToString(List<EquipAttrItem> attrlist)
    {
        string str = string.Empty;
        foreach (EquipAttrItem atrr in attrlist)
        {
            // Each item is prefixed with ';' and the leading one is removed below, so two items
            // give "a;b" and an empty list gives an empty string.
            str += ";" + atrr.ToString();
        }

        if (str.Length > 0)
        {
            str = str.Substring(1);
        }
        return str;
    }

    public static List<EquipAttrItem> ParseList(string strlist)
    {

        List<EquipAttrItem> result = MemoryManage.Create<List<EquipAttrItem>>(new List<EquipAttrItem>());

        // A null or empty input throws here, so the empty string produced for an empty list cannot
        // be parsed back.
        if (string.IsNullOrEmpty(strlist))
        {
            throw MemoryManage.Create<Exception>(new Exception(string.Format("无法解析的字符串:{0}", strlist)));
        }

        string[] list = strlist.Split(new char[] { ';' });

        if (list.Length <= 0)
        {
            throw MemoryManage.Create<Exception>(new Exception(string.Format("无法解析的字符串:{0}", strlist)));
        }

        // An empty segment, such as one from a trailing ';', reaches Parse and throws, so the
        // whole list fails.
        foreach (string str in list)
        {
            result.Add(EquipAttrItem.Parse(str));
        }

        return result;
    }
}

using System.Collections.Generic;

// The smallest form of another project's classes that ZhenfaInfo.cs names (ZhenfaIntro,
// ZhenfaIntroLvUP, FloatTextManager, NowMainCityScene_Fun, LocalUser, ChargeVo, ModelManager,
// BaseUIResFile): only the members ZhenfaInfo.cs calls. The two intro records are read from the
// "bsv" tables of their name; text comes from the game's Id2String table; the user's equipment and
// the charge data hold nothing of that project.

/// <summary>
/// A formation's intro record (bsv ZhenfaIntro), by formation ID; null for an unknown id.
/// </summary>
public class ZhenfaIntro
{
    static Dictionary<short, ZhenfaIntro> m_Data;

    public int Name;
    public int Jianjie;
    public string Icon;
    public int StartLvl;
    public int IsFangyuzhen;
    public short IsYincang;
    public string ZhenfaBuzhi;

    public static ZhenfaIntro Get_ZhenfaIntroWithStringkey(short id)
    {
        if (m_Data == null)
        {
            m_Data = new Dictionary<short, ZhenfaIntro>();
            using (ITabReader reader = TabReaderManage.Single.CreateInstance())
            {
                reader.Load("bsv", "ZhenfaIntro");
                short iID = reader.ColumnName2Index("ID"), iName = reader.ColumnName2Index("Name"),
                    iJianjie = reader.ColumnName2Index("Jianjie"), iIcon = reader.ColumnName2Index("Icon"),
                    iStartLvl = reader.ColumnName2Index("StartLvl"), iIsFangyuzhen = reader.ColumnName2Index("IsFangyuzhen"),
                    iIsYincang = reader.ColumnName2Index("IsYincang"), iZhenfaBuzhi = reader.ColumnName2Index("ZhenfaBuzhi");
                for (int row = 0; row < reader.GetRowCount(); row++)
                {
                    m_Data[reader.GetI16(iID, row)] = new ZhenfaIntro
                    {
                        Name = reader.GetI32(iName, row),
                        Jianjie = reader.GetI32(iJianjie, row),
                        Icon = reader.GetS(iIcon, row),
                        StartLvl = reader.GetI32(iStartLvl, row),
                        IsFangyuzhen = reader.GetI32(iIsFangyuzhen, row),
                        IsYincang = reader.GetI16(iIsYincang, row),
                        ZhenfaBuzhi = reader.GetS(iZhenfaBuzhi, row),
                    };
                }
            }
        }
        ZhenfaIntro intro;
        return m_Data.TryGetValue(id, out intro) ? intro : null;
    }
}

/// <summary>
/// A formation's level record (bsv ZhenfaIntroLvUP), by formation ID: its layouts (TN, '|'-separated
/// layout names) and one charge effect per slot ('|'-separated, "-1" for none).
/// </summary>
public class ZhenfaIntroLvUP
{
    static Dictionary<short, ZhenfaIntroLvUP> m_Data;

    public int sortid;
    public TacticalDeployment[] TN;
    public List<string> zhenweiChargeEffect;

    public static ZhenfaIntroLvUP Get_ZhenfaIntroLvUPWithStringkey(short id)
    {
        if (m_Data == null)
        {
            m_Data = new Dictionary<short, ZhenfaIntroLvUP>();
            using (ITabReader reader = TabReaderManage.Single.CreateInstance())
            {
                reader.Load("bsv", "ZhenfaIntroLvUP");
                short iID = reader.ColumnName2Index("ID"), iSortid = reader.ColumnName2Index("sortid"),
                    iTN = reader.ColumnName2Index("TN"), iEffect = reader.ColumnName2Index("zhenweiChargeEffect");
                for (int row = 0; row < reader.GetRowCount(); row++)
                {
                    string[] names = reader.GetS(iTN, row).Split('|');
                    TacticalDeployment[] tn = new TacticalDeployment[names.Length];
                    for (int n = 0; n < names.Length; n++)
                        tn[n] = MonoEX.SingletonAuto<SData_TacticalDeployment>.Single.Get(names[n]);
                    m_Data[reader.GetI16(iID, row)] = new ZhenfaIntroLvUP
                    {
                        sortid = reader.GetI32(iSortid, row),
                        TN = tn,
                        zhenweiChargeEffect = new List<string>(reader.GetS(iEffect, row).Split('|')),
                    };
                }
            }
        }
        ZhenfaIntroLvUP lvup;
        return m_Data.TryGetValue(id, out lvup) ? lvup : null;
    }
}

/// <summary>
/// Text by id, from the game's Id2String table.
/// </summary>
public class FloatTextManager
{
    public static string GetinstanceString(int id)
    {
        return MonoEX.Singleton<SData_Id2String>.Single.Get(id);
    }
}

/// <summary>
/// The main city's current dot; its Sortid picks the formation level record.
/// </summary>
public class NowMainCityScene_Fun
{
    public static NowMainCityScene_Fun Fun_MaiDian = new NowMainCityScene_Fun();

    public DotData CurrentDotData = new DotData();

    public class DotData
    {
        public int Sortid;
    }
}

/// <summary>
/// The local user's equipped items, keyed by slot (formation ID + slot * 10).
/// </summary>
public class LocalUser
{
    public static LocalUser Instance = new LocalUser();

    public EquipBag Equips = new EquipBag();

    public class EquipBag
    {
        public Dictionary<int, EquipItem> EquipedItems = new Dictionary<int, EquipItem>();
    }

    public class EquipItem
    {
        public int SortID;
    }
}

/// <summary>
/// One charge quality's pair of effects for each of the six qualities.
/// </summary>
public class ChargeVo
{
    public string Ddr0_1, Ddr0_2, Ddr1_1, Ddr1_2, Ddr2_1, Ddr2_2, Ddr3_1, Ddr3_2, Ddr4_1, Ddr4_2, Ddr5_1, Ddr5_2;

    /// <summary>
    /// Whether any charge data names the effect.
    /// </summary>
    public static bool IsEffectDddr(string fx)
    {
        foreach (ChargeVo vo in ModelManager.Instance.ChargeData.Values)
        {
            if (System.Array.IndexOf(new[] { vo.Ddr0_1, vo.Ddr0_2, vo.Ddr1_1, vo.Ddr1_2, vo.Ddr2_1, vo.Ddr2_2,
                vo.Ddr3_1, vo.Ddr3_2, vo.Ddr4_1, vo.Ddr4_2, vo.Ddr5_1, vo.Ddr5_2 }, fx) >= 0) return true;
        }
        return false;
    }

    public ChargeVo Clone()
    {
        return (ChargeVo)MemberwiseClone();
    }
}

/// <summary>
/// The charge data by id.
/// </summary>
public class ModelManager
{
    public static ModelManager Instance = new ModelManager();

    public Dictionary<int, ChargeVo> ChargeData = new Dictionary<int, ChargeVo>();

    public ChargeVo Get_ChargeData_byID(int id)
    {
        return ChargeData[id];
    }
}

/// <summary>
/// The nameplate frames, one per quality.
/// </summary>
public class BaseUIResFile
{
    public const string mingzidi_hui = "mingzidi_hui";
    public const string mingzidi_lv = "mingzidi_lv";
    public const string mingzidi_lan = "mingzidi_lan";
    public const string mingzidi_zi = "mingzidi_zi";
    public const string mingzidi_jin = "mingzidi_jin";
    public const string mingzidi_cai = "mingzidi_cai";
}

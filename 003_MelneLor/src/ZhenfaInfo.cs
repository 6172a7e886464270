/*
 * Builds a formation record from one table row, then fills its display and charge data from
 * related intro and level-up records. FillFieldIndex caches column positions in statics shared by
 * every instance, so it must run on a reader before any constructor reads rows from it. BuildLinks
 * must run after construction: it fetches the intro record by ID, resolves text through
 * FloatTextManager, splits the layout string and takes positions and charge-slot count from a
 * level-up record. conStr needs BuildLinks to have run first, because it fills the charge-slot
 * array BuildLinks allocates and picks a name-plate background from a tier of 0 to 5.
 */
using UnityEngine;
using System;
using System.Text;
using DG.Tweening;
/// <summary>
/// 阵法信息
/// 组阵人排阵的时候要指定阵位
/// </summary>
public class ZhenfaInfo
{
    /// <summary>
    /// Numbered 0 to 5 in this order (the table's ZhenfaType column and Lua's IntToEnum give the
    /// number); None (0) means no formation type, e.g. no override in FightParameter.
    /// </summary>
    public enum ZhenfaTypeEnum
    {
        None,
        Chongfeng,
        BanFang,
        Fang,
        Zhandou,
        Zhihui
    }

    public ZhenfaTypeEnum ZhenfaType { get; private set; }
    public const int LCount = 4;

    public short ID { get; private set; }
    /// <summary>
    /// 阵法名字
    /// </summary>
    public string ZhenName { get; private set; }
    //阵法简介
    public string Jianjie { get; private set; }
    /// <summary>
    /// 开启等级
    /// </summary>
    public short StartLv { get; private set; }
    /// <summary>
    /// 是否为防御阵法,0否,1是时替换防御资源
    /// </summary>
    public bool IsFangyuzhen { get; private set; }
    /// <summary>
    /// 是否为隐藏阵法,1时为自动获得,获得后替换非隐藏阵法中的第一个,并获得
    /// </summary>
    public short IsYincang { get; private set; }

    public string[] ZhenfaBuzhi { get; private set; }

    /// <summary>
    /// 阵法布置
    /// |分割
    /// </summary>
    public TacticalDeployment[] ZhenInfo
    {
        get;
        set;
    }

    /// <summary>
    /// 阵法图标
    /// </summary>
    public string Icon
    {
        get;
        private set;
    }

    public chargeFx[] ZhenweiChargeFx { get; set; }

    /// <summary>
    /// Column indices shared by all instances; they hold 0 until FillFieldIndex has run.
    /// </summary>
    internal static short IIntroID;
    internal static short ISortid;
    internal static short IID;
    internal static short IZhenfaType;

    /// <summary>
    /// Reads the row's columns: IntroID goes to one of two private ids depending on its Sortid (1
    /// or anything else), ID always to ID, ZhenfaType to ZhenfaType.
    /// </summary>
    public ZhenfaInfo(ITabReader i, int row)
    {
        if (i.GetI16(ISortid, row) == 1)
            ZhenFaIntroID = (short)i.GetI32(IIntroID, row);//阵法id
        else
            ZhenFaIntroLvUPID = (short)i.GetI32(IIntroID, row);//阵法id
        ID = (short)i.GetI32(IID, row);//充能等级ID
        // The cast does no range check, so a column value outside 0 to 5 yields an enum value with
        // no name.
        ZhenfaType = (ZhenfaTypeEnum)i.GetI16(IZhenfaType, row);
    }

    /// <summary>
    /// Run once per reader before constructing rows, because the constructor reads through these
    /// cached indices.
    /// </summary>
    internal static void FillFieldIndex(ITabReader reader)
    {
        IIntroID = reader.ColumnName2Index("IntroID");
        ISortid = reader.ColumnName2Index("Sortid");
        IID = reader.ColumnName2Index("ID");
        IZhenfaType = reader.ColumnName2Index("ZhenfaType");
    }

    public void BuildLinks()
    {
        // The intro record is fetched only while none is held, so later calls reuse it but still
        // re-read every field from it.
        if (ZhenFaIntro == null) ZhenFaIntro = ZhenfaIntro.Get_ZhenfaIntroWithStringkey(ID);//初始化等级id
        ZhenName = FloatTextManager.GetinstanceString(ZhenFaIntro.Name);//名字
        Jianjie = FloatTextManager.GetinstanceString(ZhenFaIntro.Jianjie);
        Icon = ZhenFaIntro.Icon;
        StartLv = (short)ZhenFaIntro.StartLvl;
        // Only a table value of 1 gives true; every other value gives false.
        IsFangyuzhen =( ZhenFaIntro.IsFangyuzhen == 1)? true : false;
        IsYincang = ZhenFaIntro.IsYincang;
        ZhenfaBuzhi = ZhenFaIntro.ZhenfaBuzhi.Split('|');
        // The level-up record is fetched again when none is held or when its sortid differs from
        // the current dot data's Sortid, so a change of that Sortid between calls swaps ZhenInfo
        // and the charge-slot count.
        if ((ZhenFaIntroLvUP == null) || (ZhenFaIntroLvUP.sortid != NowMainCityScene_Fun.Fun_MaiDian.CurrentDotData.Sortid)) ZhenFaIntroLvUP = ZhenfaIntroLvUP.Get_ZhenfaIntroLvUPWithStringkey(ID);
        ZhenInfo = ZhenFaIntroLvUP.TN;
        // Each call allocates a fresh array of default entries, dropping whatever conStr or Lua
        // stored before.
        ZhenweiChargeFx = new chargeFx[ZhenFaIntroLvUP.zhenweiChargeEffect.Count];
    }

    private short ZhenFaIntroID { get; set; }
    
    private short ZhenFaIntroLvUPID { get; set; }

    private ZhenfaIntro ZhenFaIntro;

    private ZhenfaIntroLvUP ZhenFaIntroLvUP;
    /// <summary>
    /// 构造姓名牌
    /// </summary>
    public StringBuilder conStr()
    {
        // qua becomes the tier. After the first charge-data lookup count1 is 1, and qua is still 0
        // unless a match broke the loop, so later slots skip the lookup; only the first slot that
        // passes the checks is matched, and always against charge data 0.
        short qua = 0;
        //显示第几阶阵法
        int count1 = 0;
        for (int i = 0; i < ZhenweiChargeFx.Length; i++)
        {
            // Each slot is reset before filling; its EquipID comes from the equipped item keyed ID
            // + slot × 10, e.g. ID 3, slot 2 gives key 23.
            ZhenweiChargeFx[i] = new chargeFx();
            if (LocalUser.Instance.Equips.EquipedItems.ContainsKey(ID + i * 10)) ZhenweiChargeFx[i].EquipID = LocalUser.Instance.Equips.EquipedItems[ID + i * 10].SortID;
            // "-1" leaves the slot with only its EquipID and a null ChargeFxID.
            if (ZhenFaIntroLvUP.zhenweiChargeEffect[i] == "-1") continue;
            ZhenweiChargeFx[i].ChargeFxID = ZhenFaIntroLvUP.zhenweiChargeEffect[i];
            // Effects that fail IsEffectDddr keep their ChargeFxID but take no part in the tier.
            if (!ChargeVo.IsEffectDddr(ZhenFaIntroLvUP.zhenweiChargeEffect[i])) continue;
            if (qua < count1) continue;
            ChargeVo vo = ModelManager.Instance.Get_ChargeData_byID((int)qua).Clone();
            count1++;
            // The tier is the first of the six Ddr pairs, checked from 0 up, that holds the slot's
            // effect; break leaves all later slots at their defaults.
            if ((vo.Ddr0_1 == ZhenFaIntroLvUP.zhenweiChargeEffect[i]) || (vo.Ddr0_2 == ZhenFaIntroLvUP.zhenweiChargeEffect[i]))
            {
                qua = 0;
                break;
            }
            if ((vo.Ddr1_1 == ZhenFaIntroLvUP.zhenweiChargeEffect[i]) || (vo.Ddr1_2 == ZhenFaIntroLvUP.zhenweiChargeEffect[i]))
            {
                qua = 1;
                break;
            }
            if ((vo.Ddr2_1 == ZhenFaIntroLvUP.zhenweiChargeEffect[i]) || (vo.Ddr2_2 == ZhenFaIntroLvUP.zhenweiChargeEffect[i]))
            {
                qua = 2;
                break;
            }
            if ((vo.Ddr3_1 == ZhenFaIntroLvUP.zhenweiChargeEffect[i]) || (vo.Ddr3_2 == ZhenFaIntroLvUP.zhenweiChargeEffect[i]))
            {
                qua = 3;
                break;
            }
            if ((vo.Ddr4_1 == ZhenFaIntroLvUP.zhenweiChargeEffect[i]) || (vo.Ddr4_2 == ZhenFaIntroLvUP.zhenweiChargeEffect[i]))
            {
                qua = 4;
                break;
            }
            if ((vo.Ddr5_1 == ZhenFaIntroLvUP.zhenweiChargeEffect[i]) || (vo.Ddr5_2 == ZhenFaIntroLvUP.zhenweiChargeEffect[i]))
            {
                qua = 5;
                break;
            }
        }
        // Tiers 0 to 5 each map to one background resource; the final return gives any other value
        // the tier-0 one.
        if (qua == 0) return new StringBuilder(BaseUIResFile.mingzidi_hui);
        if (qua == 1) return new StringBuilder(BaseUIResFile.mingzidi_lv);
        if (qua == 2) return new StringBuilder(BaseUIResFile.mingzidi_lan);
        if (qua == 3) return new StringBuilder(BaseUIResFile.mingzidi_zi);
        if (qua == 4) return new StringBuilder(BaseUIResFile.mingzidi_jin);
        if (qua == 5) return new StringBuilder(BaseUIResFile.mingzidi_cai);
        return new StringBuilder(BaseUIResFile.mingzidi_hui);
        }
    /// <summary>
    /// A value type, so the assignments in conStr write through the array element in place.
    /// </summary>
    public struct chargeFx
    {
        public int EquipID;
        public string ChargeFxID;
        public int Dao;
        public int Qiang;
        public int Qi;
    }
}

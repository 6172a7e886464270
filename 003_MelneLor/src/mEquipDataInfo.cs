/*
 * Loads one equipment row from a tab table and rolls random extra attributes for that equipment.
 * FillFieldIndex caches column indices in static fields, and the constructor reads the row through
 * those indices, so FillFieldIndex must run first. The constructor also builds weighted pools: how
 * many attributes to roll, three attribute pools, and a skill pool. RandomAttr uses RandomAttrNum
 * to choose a count, then walks the matching pool by cumulative weight. A customized row skips all
 * randomness and returns its fixed slots. conStr dumps the cached indices and the row values into
 * one string.
 */
using System;
using System.Collections.Generic;
using System.Text;
using UnityEngine;
using LuaInterface;
using LuaInterface.LuaHelperClass;
using Object = System.Object;

public class mEquipDataInfo
{
    /// <summary>
    /// The column indices are shared by every row. Until FillFieldIndex assigns them they stay 0,
    /// and every read in the constructor would then hit column 0.
    /// </summary>
    internal static short IID;
    internal static short IName;
    internal static short ILvType;
    internal static short IRequireLv;
    internal static short IQiangduLv;
    internal static short IType;
    internal static short IIcon;
    internal static short IDescription;
    internal static short IZhandouli;

    /// <summary>
    /// Sizes the per-quality stat and index arrays, so valid quality values run from 0 to 3.
    /// </summary>
    public const int MaxQuality = 4;

    internal static short IFujiaRate1;
    internal static short IFujiaRate2;
    internal static short IFujiaRate3;
    internal static short IBaiRecycle;
    internal static short ILvRecycle;
    internal static short ILanRecycle;
    internal static short IZiRecycle;
    internal static short ISkillRate;
    internal static short IIsDingzhi;
    internal static short IDingzhiPinzhi1;
    internal static short IDingzhiType1;
    internal static short IDingzhiNum1;
    internal static short IDingzhiPinzhi2;
    internal static short IDingzhiType2;
    internal static short IDingzhiNum2;
    internal static short IDingzhiPinzhi3;
    internal static short IDingzhiType3;
    internal static short IDingzhiNum3;

    public readonly int ID;
    public readonly string Name;
    public readonly short LvType;
    public readonly short RequireLv;
    public readonly short QiangduLv;
    public readonly EquipType Type;
    public readonly string Icon;
    public readonly string Description;
    public readonly int Zhandouli;
    /// <summary>
    /// Each per-quality stat array holds one value for each quality 0..3, read from columns such as
    /// HP0..HP3.
    /// </summary>
    public readonly int[] HP = MemoryManage.Create<int[]>(new int[MaxQuality]);
    public readonly int[] Wugong = MemoryManage.Create<int[]>(new int[MaxQuality]);
    public readonly int[] Wufang = MemoryManage.Create<int[]>(new int[MaxQuality]);
    public readonly int[] Nu = MemoryManage.Create<int[]>(new int[MaxQuality]);
    public readonly int[] Fagong = MemoryManage.Create<int[]>(new int[MaxQuality]);
    public readonly int[] Fafang = MemoryManage.Create<int[]>(new int[MaxQuality]);
    public readonly int FujiaRate1;
    public readonly int FujiaRate2;
    public readonly int FujiaRate3;
    /// <summary>
    /// Keys 1..3 hold the weight of rolling that many attributes. Key 0 holds the remaining weight
    /// up to 100, for rolling none.
    /// </summary>
    Dictionary<int, int> FujiaRate = MemoryManage.Create<Dictionary<int, int>>(new Dictionary<int, int>());
    /// <summary>
    /// Pools A, B and C serve the one-, two- and three-attribute rolls. Each holds up to three
    /// entries keyed 1..3, and pool C also holds key 4 for the skill entry.
    /// </summary>
    Dictionary<int, EquipAttrPool> AttrPool1 = MemoryManage.Create<Dictionary<int, EquipAttrPool>>(new Dictionary<int, EquipAttrPool>());
    Dictionary<int, EquipAttrPool> AttrPool2 = MemoryManage.Create<Dictionary<int, EquipAttrPool>>(new Dictionary<int, EquipAttrPool>());
    Dictionary<int, EquipAttrPool> AttrPool3 = MemoryManage.Create<Dictionary<int, EquipAttrPool>>(new Dictionary<int, EquipAttrPool>());
    /// <summary>
    /// Each total is the sum of its pool's rates and is the range of that pool's weighted draw.
    /// AttrPoolQZ3 also includes SkillRate.
    /// </summary>
    private int AttrPoolQZ1;
    private int AttrPoolQZ2;
    private int AttrPoolQZ3;
    /// <summary>
    /// The skill pool holds up to three skill-pool IDs with their weights. skillPoolQZ is their
    /// total and bounds the draw in randomSkillKuid.
    /// </summary>
    Dictionary<int, EquipAttrPool> SkillPool = MemoryManage.Create<Dictionary<int, EquipAttrPool>>(new Dictionary<int, EquipAttrPool>());
    private int skillPoolQZ = 0;
    public readonly int BaiRecycle;
    public readonly int LvRecycle;
    public readonly int LanRecycle;
    public readonly int ZiRecycle;
    public readonly int SkillRate;
    public readonly int IsDingzhi;
    public readonly int DingzhiPinzhi1;
    public readonly int DingzhiType1;
    public readonly int DingzhiNum1;
    public readonly int DingzhiPinzhi2;
    public readonly int DingzhiType2;
    public readonly int DingzhiNum2;
    public readonly int DingzhiPinzhi3;
    public readonly int DingzhiType3;
    public readonly int DingzhiNum3;
    private Dictionary<EquipAddAttrType, double> addAttr = MemoryManage.Create<Dictionary<EquipAddAttrType, double>>(new Dictionary<EquipAddAttrType, double>());
    private Dictionary<int, int> skillattr = MemoryManage.Create<Dictionary<int, int>>(new Dictionary<int, int>());
    /// <summary>
    /// sumFujiaQuanzhong is the sum of the FujiaRate1..3 columns. noFujiaQuanzhong is 100 minus
    /// that sum, and goes negative if the sum exceeds 100.
    /// </summary>
    public readonly int sumFujiaQuanzhong;
    public readonly int noFujiaQuanzhong;

    /// <summary>
    /// Needs FillFieldIndex to have run on the same table layout, because the scalar columns are
    /// read through the cached static indices.
    /// </summary>
    public mEquipDataInfo(ITabReader reader, int row)
    {
        ID = reader.GetI32(IID, row);
        Name = reader.GetS(IName, row);
        LvType = reader.GetI16(ILvType, row);
        RequireLv = reader.GetI16(IRequireLv, row);
        QiangduLv = reader.GetI16(IQiangduLv, row);
        Type = (EquipType)reader.GetI16(IType, row);
        Icon = reader.GetS(IIcon, row);
        Description = reader.GetS(IDescription, row);
        Zhandouli = reader.GetI32(IZhandouli, row);

        for (int i = 0; i < MaxQuality; ++i)
        {
            // Column indices come from the static per-quality arrays filled in FillFieldIndex.
            HP[i] = reader.GetI32(IHP[i], row);
            Wugong[i] = reader.GetI32(IWugong[i], row);
            Wufang[i] = reader.GetI32(IWufang[i], row);
            Nu[i] = reader.GetI32(INu[i], row);
            Fagong[i] = reader.GetI32(IFagong[i], row);
            Fafang[i] = reader.GetI32(IFafang[i], row);
        }

        BaiRecycle = reader.GetI32(IBaiRecycle, row);
        LvRecycle = reader.GetI32(ILvRecycle, row);
        LanRecycle = reader.GetI32(ILanRecycle, row);
        ZiRecycle = reader.GetI32(IZiRecycle, row);
        // SkillRate also becomes the weight of the skill entry in pool C, below.
        SkillRate = reader.GetI16(ISkillRate, row);
        // A value of -1 means the attributes are rolled at random. Any other value makes
        // RandomAttr return the fixed customized slots.
        IsDingzhi = reader.GetI16(IIsDingzhi, row);
        DingzhiPinzhi1 = reader.GetI16(IDingzhiPinzhi1, row);
        DingzhiType1 = reader.GetI16(IDingzhiType1, row);
        DingzhiNum1 = reader.GetI32(IDingzhiNum1, row);
        DingzhiPinzhi2 = reader.GetI16(IDingzhiPinzhi2, row);
        DingzhiType2 = reader.GetI16(IDingzhiType2, row);
        DingzhiNum2 = reader.GetI32(IDingzhiNum2, row);
        DingzhiPinzhi3 = reader.GetI16(IDingzhiPinzhi3, row);
        DingzhiType3 = reader.GetI16(IDingzhiType3, row);
        DingzhiNum3 = reader.GetI32(IDingzhiNum3, row);


        // A single pool value is refilled for each entry. These pool columns are looked up by name
        // on every construction rather than cached.
        var attrpool = MemoryManage.Create<EquipAttrPool>(default(EquipAttrPool));
        // Pool A is read from columns ShuxingKuIDA1..3 and ShuxingKuRateA1..3 and stored under
        // keys 1..3.
        for(int i=1;i<=3;i++)
        {
            attrpool.PoolID = reader.GetI32(reader.ColumnName2Index("ShuxingKuIDA" + i), row);
            attrpool.Rate = reader.GetI16(reader.ColumnName2Index("ShuxingKuRateA" + i), row);
            AttrPool1.Add(i, attrpool);
            AttrPoolQZ1 += attrpool.Rate;
        }
        for(int i=1;i<=3;i++)
        {
            attrpool.PoolID = reader.GetI32(reader.ColumnName2Index("ShuxingKuIDB" + i), row);
            attrpool.Rate = reader.GetI16(reader.ColumnName2Index("ShuxingKuRateB" + i), row);
            AttrPool2.Add(i, attrpool);
            AttrPoolQZ2 += attrpool.Rate;
        }
        for(int i=1;i<=3;i++)
        {
            attrpool.PoolID = reader.GetI32(reader.ColumnName2Index("ShuxingKuIDC" + i), row);
            attrpool.Rate = reader.GetI16(reader.ColumnName2Index("ShuxingKuRateC" + i), row);
            AttrPool3.Add(i, attrpool);
            AttrPoolQZ3 += attrpool.Rate;
        }
        // The skill entry has PoolID 4 and weight SkillRate. Only the third slot of a
        // three-attribute roll can land on it.
        AttrPool3.Add(4, MemoryManage.Create<EquipAttrPool>(new EquipAttrPool
        {
            PoolID=4,
            Rate =SkillRate
        }));
        AttrPoolQZ3 += SkillRate;

        for (int i=1;i<=3;i++)
        {
            attrpool.PoolID = reader.GetI32(reader.ColumnName2Index("SkillKuID"+i), row);
            attrpool.Rate = reader.GetI16(reader.ColumnName2Index("SkillKuRate"+i), row);
            SkillPool.Add(i, attrpool);
            skillPoolQZ += attrpool.Rate;
        }

        // The three rates are stored under keys 1..3 and summed. Key 0 is added last. Example:
        // rates 50, 30 and 10 leave 10 for key 0, for a total of 100.
        for(int i=1;i<=3;i++)
        {
            int rate = reader.GetI16(reader.ColumnName2Index("FujiaRate" + i), row);
            FujiaRate.Add(i, rate);
            sumFujiaQuanzhong += rate;
        }
        noFujiaQuanzhong = 100 - sumFujiaQuanzhong;
        FujiaRate.Add(0, noFujiaQuanzhong);
    }

    internal static short[] IHP = MemoryManage.Create<short[]>(new short[MaxQuality]);
    internal static short[] IWugong = MemoryManage.Create<short[]>(new short[MaxQuality]);
    internal static short[] IWufang = MemoryManage.Create<short[]>(new short[MaxQuality]);
    internal static short[] INu = MemoryManage.Create<short[]>(new short[MaxQuality]);
    internal static short[] IFagong = MemoryManage.Create<short[]>(new short[MaxQuality]);
    internal static short[] IFafang = MemoryManage.Create<short[]>(new short[MaxQuality]);

    static internal void FillFieldIndex(ITabReader reader)
    {
        // Must run before the first constructor call, and again whenever the column layout
        // changes.
        IID = reader.ColumnName2Index("ID");
        IName = reader.ColumnName2Index("Name");
        ILvType = reader.ColumnName2Index("LvType");
        IRequireLv = reader.ColumnName2Index("RequireLv");
        IQiangduLv = reader.ColumnName2Index("QiangduLv");
        IType = reader.ColumnName2Index("Type");
        IIcon = reader.ColumnName2Index("Icon");
        IDescription = reader.ColumnName2Index("Description");
        IZhandouli = reader.ColumnName2Index("Zhandouli");

        for (int i = 0; i < MaxQuality; ++i)
        {
            // The quality number is used as the column suffix, so i = 2 gives columns HP2,
            // Wugong2, and so on.
            string t = i.ToString();
            IHP[i] = reader.ColumnName2Index("HP" + t);
            IWugong[i] = reader.ColumnName2Index("Wugong" + t);
            IWufang[i] = reader.ColumnName2Index("Wufang" + t);
            INu[i] = reader.ColumnName2Index("Nu" + t);
            IFagong[i] = reader.ColumnName2Index("Fagong" + t);
            IFafang[i] = reader.ColumnName2Index("Fafang" + t);
        }

        IBaiRecycle = reader.ColumnName2Index("BaiRecycle");
        ILvRecycle = reader.ColumnName2Index("LvRecycle");
        ILanRecycle = reader.ColumnName2Index("LanRecycle");
        IZiRecycle = reader.ColumnName2Index("ZiRecycle");
        ISkillRate = reader.ColumnName2Index("SkillRate");
        IIsDingzhi = reader.ColumnName2Index("IsDingzhi");
        IDingzhiPinzhi1 = reader.ColumnName2Index("DingzhiPinzhi1");
        IDingzhiType1 = reader.ColumnName2Index("DingzhiType1");
        IDingzhiNum1 = reader.ColumnName2Index("DingzhiNum1");
        IDingzhiPinzhi2 = reader.ColumnName2Index("DingzhiPinzhi2");
        IDingzhiType2 = reader.ColumnName2Index("DingzhiType2");
        IDingzhiNum2 = reader.ColumnName2Index("DingzhiNum2");
        IDingzhiPinzhi3 = reader.ColumnName2Index("DingzhiPinzhi3");
        IDingzhiType3 = reader.ColumnName2Index("DingzhiType3");
        IDingzhiNum3 = reader.ColumnName2Index("DingzhiNum3");
    }

    /// <summary>
    /// 新需求随机属性，调用者用完立刻释放
    /// </summary>
    /// <returns></returns>
    public List<EquipAttrItem> RandomAttr()
    {
        // The list holds at most three items. The attrKUID > 0 checks can leave it shorter than
        // the rolled count, and an empty list becomes null.
        var attrList = MemoryManage.Create<List<EquipAttrItem>>(new List<EquipAttrItem>());
        // Records the attribute types already added during this roll so that repeats can be
        // rerolled.
        List<EquipAttrType> tempList = MemoryManage.Create<List<EquipAttrType>>(new List<EquipAttrType>());

        //先判断是不是定制
        if (IsDingzhi!=-1)
        {
            // Customized branch: slots 1 to 3 are added in order, a slot whose type is -1 is
            // skipped, and each added slot keeps its table value and quality.
            var newad = MemoryManage.Create<EquipAttrItem>(default(EquipAttrItem));
            if (DingzhiType1 != -1)
            {
                newad.attrType = (EquipAttrType)DingzhiType1;
                newad._attrValue = DingzhiNum1;
                newad.InfluenceType = newad.reEquipAddAttrType();
                newad._pinzhi = DingzhiPinzhi1;
                attrList.Add(newad);
            }
            if (DingzhiType2 != -1)
            {
                newad.attrType = (EquipAttrType)DingzhiType2;
                newad._attrValue = DingzhiNum2;
                newad.InfluenceType = newad.reEquipAddAttrType();
                newad._pinzhi = DingzhiPinzhi2;
                attrList.Add(newad);
            }
            if (DingzhiType3 != -1)
            {
                newad.attrType = (EquipAttrType)DingzhiType3;
                newad._attrValue = DingzhiNum3;
                newad.InfluenceType = newad.reEquipAddAttrType();
                newad._pinzhi = DingzhiPinzhi3;
                attrList.Add(newad);
            }
        }
        else
        { 
            // A count of 0 matches no case, so the list stays empty and the method returns null.
            int attrNum = RandomAttrNum();//拿到几个属性；
            EquipAttrItem newData = MemoryManage.Create<EquipAttrItem>(default(EquipAttrItem));
            switch (attrNum)
            {
                case 1:
                    {
                        int attrKUID1 = 0;
                        int randNum1 = 0;
                        // This is a weighted pick: subtract each rate until the draw falls under
                        // one. Example: rates 50, 30 and 20, visited as 1, 2, 3, and a draw of 85:
                        // 85-50 leaves 35, 35-30 leaves 5, and 5 < 20 picks entry 3.
                        randNum1 = SData_EquipData.Single.RandomInt(0, AttrPoolQZ1 - 1);
                        foreach (var item in AttrPool1)
                        {
                            if (randNum1 < item.Value.Rate)
                            {
                                attrKUID1 = item.Value.PoolID;
                                break;
                            }
                            else
                            {
                                randNum1 -= item.Value.Rate;
                            }
                        }

                        // If the walk matched nothing, or the matched PoolID is 0, no attribute is
                        // added.
                        if (attrKUID1 > 0)
                        {
                            // The pool ID selects an attribute entry. Its value comes from
                            // getRandom, and its quality comes from Pinzhi.
                            var attrInfo = SData_EquipAttrKu.Single.GetRandomAttr(attrKUID1);
                            newData.attrType = attrInfo.type;
                            newData._attrValue = attrInfo.getRandom();
                            newData.InfluenceType = newData.reEquipAddAttrType();
                            newData._pinzhi = attrInfo.Pinzhi;
                            attrList.Add(newData);
                        }
                    }
                    break;
                case 2:
                    {
                        // Each of the two slots draws independently from pool B, so both may come
                        // from the same pool.
                        for (int i = 0; i < 2; ++i)
                        {
                            int attrKUID2 = 0;
                            int randNum2 = 0;
                            // Declared inside the loop, this flag is false at each check, so a
                            // duplicate in a slot triggers exactly one reroll.
                            bool lastAttrNoPurple = false;

                            randNum2 = SData_EquipData.Single.RandomInt(0, AttrPoolQZ2 - 1);
                            foreach (var item in AttrPool2)
                            {
                                if (randNum2 < item.Value.Rate)
                                {
                                    attrKUID2 = item.Value.PoolID;
                                    break;
                                }
                                else
                                {
                                    randNum2 -= item.Value.Rate;
                                }
                            }

                            if (attrKUID2 > 0)
                            {
                                var attrInfo = SData_EquipAttrKu.Single.GetRandomAttr(attrKUID2);
                                newData.attrType = attrInfo.type;
                                newData._attrValue = attrInfo.getRandom();
                                newData.InfluenceType = newData.reEquipAddAttrType();
                                newData._pinzhi = attrInfo.Pinzhi;
                                // A repeated type is rerolled once from the same pool ID. The
                                // reroll is added without another duplicate check and is not
                                // recorded in tempList.
                                if (tempList.Contains(newData.attrType)
                                    && !lastAttrNoPurple)
                                {
                                    //如果是重复的属性,这样处理
                                    attrInfo = SData_EquipAttrKu.Single.GetRandomAttr(attrKUID2);
                                    newData.attrType = attrInfo.type;
                                    newData._attrValue = attrInfo.getRandom();
                                    newData.InfluenceType = newData.reEquipAddAttrType();
                                    newData._pinzhi = attrInfo.Pinzhi;
                                    attrList.Add(newData);
                                    lastAttrNoPurple = true;
                                }
                                else
                                {
                                    tempList.Add(newData.attrType);
                                    attrList.Add(newData);
                                }
                            }

                        }//for
                    }
                    break;
                case 3:
                    {
                        for (int i = 0; i < 3; ++i)
                        {
                            int attrKUID3 = 0;
                            int randNum3 = 0;
                            bool lastAttrNoPurple = false;

                            //实际上涨幅是按第三套属性的权重减去神装的权重
                            if (i < 2)
                            {
                                // The first two slots draw only over pool C's own rates,
                                // subtracting the skill weight from the range. Example: rates 40,
                                // 40 and 20 with SkillRate 10 give AttrPoolQZ3 = 110, so these
                                // draws use RandomInt(0, 99).
                                randNum3 = SData_EquipData.Single.RandomInt(0, AttrPoolQZ3 - (AttrPool3[4].Rate) - 1);
                                foreach (var item in AttrPool3)
                                {
                                    // The skill entry is skipped so these two slots can never
                                    // produce a skill.
                                    if (item.Key == 4)
                                        continue;
                                    if (randNum3 < item.Value.Rate)
                                    {
                                        attrKUID3 = item.Value.PoolID;
                                        break;
                                    }
                                    else
                                    {
                                        randNum3 -= item.Value.Rate;
                                    }
                                }

                                if (attrKUID3 > 0)
                                {
                                    var attrInfo = SData_EquipAttrKu.Single.GetRandomAttr(attrKUID3);
                                    newData.attrType = attrInfo.type;
                                    newData._attrValue = attrInfo.getRandom();
                                    newData.InfluenceType = newData.reEquipAddAttrType();
                                    newData._pinzhi = attrInfo.Pinzhi;
                                    if (tempList.Contains(newData.attrType)
                                        && !lastAttrNoPurple)
                                    {
                                        //如果是重复的属性
                                        attrInfo = SData_EquipAttrKu.Single.GetRandomAttr(attrKUID3);
                                        newData.attrType = attrInfo.type;
                                        newData._attrValue = attrInfo.getRandom();
                                        newData.InfluenceType = newData.reEquipAddAttrType();
                                        newData._pinzhi = attrInfo.Pinzhi;
                                        attrList.Add(newData);
                                        lastAttrNoPurple = true;
                                    }
                                    else
                                    {
                                        tempList.Add(newData.attrType);
                                        attrList.Add(newData);
                                    }

                                }
                            }
                            else
                            {
                                bool isSkill = false;
                                // The third slot draws over the full total, skill included. With
                                // the example above, a draw of 105 leaves 5 after subtracting 40,
                                // 40 and 20, and 5 < 10 selects key 4.
                                randNum3 = SData_EquipData.Single.RandomInt(0, AttrPoolQZ3 - 1);
                                foreach (var item in AttrPool3)
                                {
                                    if (randNum3 < item.Value.Rate)
                                    {
                                        attrKUID3 = item.Value.PoolID;
                                        if (item.Key == 4)
                                        {
                                            isSkill = true;
                                        }
                                        break;
                                    }
                                    else
                                    {
                                        randNum3 -= item.Value.Rate;
                                    }
                                }

                                if (attrKUID3 > 0)
                                {
                                    // This placeholder is replaced by GetRandomAttr in the
                                    // attribute branch and again on a reroll.
                                    var attrInfo = MemoryManage.Create<AttrInfItem>(default(AttrInfItem));
                                    if (!isSkill)
                                    {
                                        attrInfo = SData_EquipAttrKu.Single.GetRandomAttr(attrKUID3);
                                        newData.attrType = attrInfo.type;
                                        newData._attrValue = attrInfo.getRandom();
                                        newData.InfluenceType = newData.reEquipAddAttrType();
                                        newData._pinzhi = attrInfo.Pinzhi;
                                    }
                                    else
                                    {
                                        // The skill comes from a weighted pick in the skill pool,
                                        // then a random skill from that pool. _pinzhi receives the
                                        // matched PoolID, which is 4 for the skill entry.
                                        var SkillId = randomSkillKuid();
                                        newData.attrType = EquipAttrType.Skill;
                                        newData._attrValue = SData_EquipSkillKu.Single.GetRandomSkill(SkillId);
                                        newData.InfluenceType = EquipAddAttrType.none;
                                        newData._pinzhi = attrKUID3;
                                    }

                                    // Skills are never rerolled. A skill still records
                                    // EquipAttrType.Skill in tempList.
                                    if (tempList.Contains(newData.attrType)
                                        && !lastAttrNoPurple
                                        && !isSkill)//随到技能时不重随，否则重复属性重新随机一下
                                    {
                                        //如果是重复的属性
                                        attrInfo = SData_EquipAttrKu.Single.GetRandomAttr(attrKUID3);
                                        newData.attrType = attrInfo.type;
                                        newData._attrValue = attrInfo.getRandom();
                                        newData.InfluenceType = newData.reEquipAddAttrType();
                                        newData._pinzhi = attrInfo.Pinzhi;
                                        attrList.Add(newData);
                                        lastAttrNoPurple = true;
                                    }
                                    else
                                    {
                                        tempList.Add(newData.attrType);
                                        attrList.Add(newData);
                                    }
                                }
                            }
                        }//for
                    }
                    break;
            }
        }
        
        // An empty result is returned as null, never as an empty list.
        if (attrList.Count > 0)
        {
            return attrList;
        }
        else
        {
            return null;
        }
    }

    /// <summary>
    /// 随机出属性条数
    /// </summary>
    /// <returns></returns>
    public int RandomAttrNum()
    {
        // This total is always 100, because noFujiaQuanzhong was set to 100 minus
        // sumFujiaQuanzhong.
        int totalQZ = sumFujiaQuanzhong + noFujiaQuanzhong;
        int key = SData_EquipData.Single.RandomInt(0, totalQZ - 1);
        foreach(var item in FujiaRate)
        {
            // Entries were added as 1, 2, 3 and then 0. With rates 50, 30, 10 and 10, a key of 65
            // drops to 15 after key 1, and 15 < 30 returns 2.
            if (key < item.Value) return item.Key;
            else key -= item.Value;
        }
        // Reached only if the walk passes every entry. The result is a count of 0.
        return 0;
    }
    /// <summary>
    /// 随机技能包
    /// </summary>
    /// <returns></returns>
    private int randomSkillKuid()
    {
        // Uses the same cumulative-weight walk as the attribute pools, over the three skill-pool
        // entries.
        int key = SData_EquipData.Single.RandomInt(0, skillPoolQZ - 1);
        foreach(var item in SkillPool)
        {
            if (key < item.Value.Rate)
            {
                var pool = item.Value;
                return pool.PoolID;
            }
            else key -= item.Value.Rate;
        }
        // Returns 0 when no entry matched the draw.
        return 0;
    }

    /// <summary>
    /// Each Calculation method returns the stored value for a quality. A quality outside 0..3
    /// throws IndexOutOfRangeException.
    /// </summary>
    public int CalculationHP(int quality)
    {
        int hp = 0;
        hp = HP[quality];
        return hp;
    }
    public int CalculationWugong(int quality)
            {
        int wugong = 0;
        wugong = Wugong[quality];
        return wugong;
    }
    public int CalculationWufang(int quality)
    {
        int wufang = 0;
        wufang = Wufang[quality];
        return wufang;
    }
    public int CalculationNU(int quality)
    {
        int nu = 0;
        nu = Nu[quality];
        return nu;
    }
    public int CalculationFaFang(int quality)
    {
        int faFang = 0;
        faFang = Fafang[quality];
        return faFang;
    }
    public int CalculationFaGong(int quality)
    {
        int faGong = 0;
        faGong = Fagong[quality];
        return faGong;
    }

    public void CleanAttrList()
    {
        addAttr.Clear();
    }

    /// <summary>
    /// 返回 装备信息
    /// </summary>
    /// <returns></returns>
    public StringBuilder conStr()
    {
        // A new builder is created on each call. The cached column indices are appended first and
        // the row values after them, with no separators, so 12 followed by 7 reads as "127".
        StringBuilder sb = new StringBuilder();
        sb.Append(IID);
        sb.Append(IName);
        sb.Append(ILvType);
        sb.Append(IRequireLv);
        sb.Append(IQiangduLv);
        sb.Append(IType);
        sb.Append(IIcon);
        sb.Append(IDescription);
        sb.Append(IZhandouli);
        // MaxQuality falls between the scalar indices and the per-quality index arrays. Each array
        // adds four values, one per quality.
        sb.Append(MaxQuality);
        for (int i = 0; i < (IHP != null ? IHP.Length : 0); i++)
        {
            sb.Append(IHP[i]);
        }
        for (int i = 0; i < (IWugong != null ? IWugong.Length : 0); i++)
        {
            sb.Append(IWugong[i]);
        }

        for (int i = 0; i < (IWufang != null ? IWufang.Length : 0); i++)
        {
            sb.Append(IWufang[i]);
        }
        for (int i = 0; i < (INu != null ? INu.Length : 0); i++)
        {
            sb.Append(INu[i]);
        }
        for (int i = 0; i < (IFagong != null ? IFagong.Length : 0); i++)
        {
            sb.Append(IFagong[i]);
        }
        for (int i = 0; i < (IFafang != null ? IFafang.Length : 0); i++)
        {
            sb.Append(IFafang[i]);
        }

        sb.Append(IBaiRecycle);
        sb.Append(ILvRecycle);
        sb.Append(ILanRecycle);
        sb.Append(IZiRecycle);
        sb.Append(ISkillRate);
        sb.Append(IIsDingzhi);
        sb.Append(IDingzhiPinzhi1);
        sb.Append(IDingzhiType1);
        sb.Append(IDingzhiNum1);
        sb.Append(IDingzhiPinzhi2);
        sb.Append(IDingzhiType2);
        sb.Append(IDingzhiNum2);
        sb.Append(IDingzhiPinzhi3);
        sb.Append(IDingzhiType3);
        sb.Append(IDingzhiNum3);

        // The row values follow in the same order as the column indices above.
        sb.Append(ID);
        sb.Append(Name);
        sb.Append(LvType);
        sb.Append(RequireLv);
        sb.Append(QiangduLv);
        // The enum is appended through its ToString text.
        sb.Append(Type);
        sb.Append(Icon);
        sb.Append(Description);
        sb.Append(Zhandouli);
        for (int i = 0; i < (HP != null ? HP.Length : 0); i++)
        {
            sb.Append(HP[i]);
        }
        for (int i = 0; i < (Wugong != null ? Wugong.Length : 0); i++)
        {
            sb.Append(Wugong[i]);
        }

        for (int i = 0; i < (Wufang != null ? Wufang.Length : 0); i++)
        {
            sb.Append(Wufang[i]);
        }
        for (int i = 0; i < (Nu != null ? Nu.Length : 0); i++)
        {
            sb.Append(Nu[i]);
        }
        for (int i = 0; i < (Fagong != null ? Fagong.Length : 0); i++)
        {
            sb.Append(Fagong[i]);
        }
        for (int i = 0; i < (Fafang != null ? Fafang.Length : 0); i++)
        {
            sb.Append(Fafang[i]);
        }
        sb.Append(FujiaRate1);
        sb.Append(FujiaRate2);
        sb.Append(FujiaRate3);
        sb.Append(BaiRecycle);
        sb.Append(LvRecycle);
        sb.Append(LanRecycle);
        sb.Append(ZiRecycle);
        sb.Append(SkillRate);
        sb.Append(IsDingzhi);
        sb.Append(DingzhiPinzhi1);
        sb.Append(DingzhiType1);
        sb.Append(DingzhiNum1);
        sb.Append(DingzhiPinzhi2);
        sb.Append(DingzhiType2);
        sb.Append(DingzhiNum2);
        sb.Append(DingzhiPinzhi3);
        sb.Append(DingzhiType3);
        sb.Append(DingzhiNum3);
        // The two weight totals close the string, after the customization fields.
        sb.Append(sumFujiaQuanzhong);
        sb.Append(noFujiaQuanzhong);

        return sb;
    }
}

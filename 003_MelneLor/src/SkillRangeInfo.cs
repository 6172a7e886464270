/*
 * Holds one row of a skill-range table, read through an ITabReader, and uses it to filter and
 * place skill targets. FillFieldIndex stores each column's index in static fields shared by every
 * instance, so it must run before any row is constructed. The constructor then reads that row's
 * cells and parses two text columns. How each is parsed depends on enum values already read from
 * the same row. The instance methods use the stored values to accept units by type, turn
 * directions into radians and shift an origin cell on a map.
 */
using System.Text;
using MelneLor;

public class SkillRangeInfo
{
    /// <summary>
    /// Column indexes filled by FillFieldIndex and read by every constructor call; until it runs
    /// they are all 0, so every field would read column 0.
    /// </summary>
    internal static short IID;
    internal static short IFanweiType;
    internal static short ISubObjectType;
    internal static short IRangeType;
    internal static short ISelfOrEnemy;
    internal static short IHeroOrArmy;
    internal static short IIsSelf;
    internal static short IObjectType;
    internal static short IXingzhuang;
    internal static short IDirection;
    internal static short IXingzhuangCanshu1;
    internal static short IXingzhuangCanshu2;
    internal static short IYuandianDirection;
    internal static short IYuandianDis;
    internal static short I3rdObjectType;
    internal static short I2rdSubRange;
    internal static short ISubRange;

    public readonly int ID;
    public readonly bool IsSelf;
    public readonly short XingzhuangCanshu1;
    public readonly short XingzhuangCanshu2;
    public readonly byte FanweiType;
    /// <summary>
    /// Enum-valued columns are kept as bytes and cast back to their enum types by the properties
    /// below; a cell outside 0–255 is truncated by the byte cast.
    /// </summary>
    private byte _SubRange;
    private byte _RangeType;
    private byte _SelfOrEnemy;
    private byte _HeroOrArmy;
    private byte _ObjectType;
    private byte _SubObjectType;
    private byte _Xingzhuang;
    private byte _Direction;
    private byte _YuandianDirection;
    public readonly short YuandianDis;
    /// <summary>
    /// Results of ParseSubRange: the int array is filled only for MingziID and the float only for
    /// HPLess or HPGreater; otherwise they stay null and 0.
    /// </summary>
    public readonly int[] _3rdObjectTypeIntArray;
    public readonly float _3rdObjectTypeFloat;
    public readonly int[] _2rdSubRangeIntArray;
    public readonly float _2rdSubRangeFloat;
    //-----------
    public SkillRangeInfo(ITabReader tabReader, int row)
    {
        ID = tabReader.GetI32(IID, row);
        _RangeType = (byte)tabReader.GetI16(IRangeType, row);
        _SubRange = (byte)tabReader.GetI16(ISubRange, row);
        FanweiType = (byte)tabReader.GetI16(IFanweiType, row);
        _SelfOrEnemy = (byte)tabReader.GetI16(ISelfOrEnemy, row);
        _HeroOrArmy = (byte)tabReader.GetI16(IHeroOrArmy, row);
        // Only a cell equal to 1 counts as true; 0, 2 or any other value gives false.
        IsSelf = tabReader.GetI16(IIsSelf, row) == 1;
        _ObjectType = (byte)tabReader.GetI16(IObjectType, row);
        _SubObjectType = (byte)tabReader.GetI16(ISubObjectType, row);
        _Xingzhuang = (byte)tabReader.GetI16(IXingzhuang, row);
        _Direction = (byte)tabReader.GetI16(IDirection, row);
        XingzhuangCanshu1 = tabReader.GetI16(IXingzhuangCanshu1, row);
        XingzhuangCanshu2 = tabReader.GetI16(IXingzhuangCanshu2, row);
        _YuandianDirection = (byte)tabReader.GetI16(IYuandianDirection, row);
        YuandianDis = tabReader.GetI16(IYuandianDis, row);
        string strV = tabReader.GetS(I3rdObjectType, row);
        // SubObjectType and SubRange are read earlier in this constructor, so their values decide
        // how the two text columns are parsed; reordering these reads would parse with a zero enum
        // value.
        ParseSubRange("3rdObjectType", ID, SubObjectType, strV, out _3rdObjectTypeIntArray, out _3rdObjectTypeFloat);
        strV = tabReader.GetS(I2rdSubRange, row);
        ParseSubRange("2rdSubRange", ID, SubRange, strV, out _2rdSubRangeIntArray, out _2rdSubRangeFloat);
    }
    /// <summary>
    /// Looks up every column by name once per table and caches the indexes in the static fields.
    /// </summary>
    internal static void FillFieldIndex(ITabReader tabReader)
    {
        IID = tabReader.ColumnName2Index("ID");
        IFanweiType = tabReader.ColumnName2Index("FanweiType");
        ISubObjectType = tabReader.ColumnName2Index("SubObjectType");
        IRangeType = tabReader.ColumnName2Index("RangeType");
        ISelfOrEnemy = tabReader.ColumnName2Index("SelfOrEnemy");
        IHeroOrArmy = tabReader.ColumnName2Index("HeroOrArmy");
        IIsSelf = tabReader.ColumnName2Index("IsSelf");
        IObjectType = tabReader.ColumnName2Index("ObjectType");
        IXingzhuang = tabReader.ColumnName2Index("Xingzhuang");
        IDirection = tabReader.ColumnName2Index("Direction");
        IXingzhuangCanshu1 = tabReader.ColumnName2Index("XingzhuangCanshu1");
        IXingzhuangCanshu2 = tabReader.ColumnName2Index("XingzhuangCanshu2");
        IYuandianDirection = tabReader.ColumnName2Index("YuandianDirection");
        IYuandianDis = tabReader.ColumnName2Index("YuandianDis");
        I3rdObjectType = tabReader.ColumnName2Index("3rdObjectType");
        I2rdSubRange = tabReader.ColumnName2Index("2rdSubRange");
        ISubRange = tabReader.ColumnName2Index("SubRange");
    }
    /// <summary>
    /// Parses a text cell according to the trigger kind. Outputs start as null and 0, and trigger
    /// kinds not listed keep those defaults. For MingziID, "12|34" gives {12, 34}. For HPLess and
    /// HPGreater, "30" gives 0.3. Bad text is logged with the field name and row ID instead of
    /// throwing, and the outputs keep whatever was set before the failure.
    /// </summary>
    public static void ParseSubRange(string fname, int ID, RangeTriggerEnum range, string strV, out int[] intArray, out float floatV)
    {
        intArray = null;
        floatV = 0;
        switch (range)
        {
            case RangeTriggerEnum.MingziID:
                {
                    try
                    {
                        // A null strV throws here and is handled by the catch below, like any
                        // other bad input.
                        string[] tmp = strV.Split('|');
                        int count = tmp.Length;
                        intArray = PrivaLix.Create<int[]>(new int[count]);
                        for (int i = 0; i < count; i++)
                        {
                            intArray[i] = int.Parse(tmp[i]);
                        }
                    }
                    catch (System.Exception)
                    {
                        CLog.LogError(string.Format("名字ID填写有误！ ID:{0}", ID));

                    }
                }
                break;
            case RangeTriggerEnum.HPLess:
            case RangeTriggerEnum.HPGreater:
                {
                    try
                    {
                        // The cell holds a percentage, so dividing by 100 turns 30 into 0.3.
                        floatV = float.Parse(strV) / 100;
                    }
                    catch (System.Exception)
                    {
                        CLog.LogError(string.Format("{0}字段填写有误！ ID:{1}", fname, ID));
                    }
                }
                break;
        }
    }
    /// <summary>
    /// Filters a unit by the row's hero or soldier setting. HeroAndSoldiers, and any value not
    /// tested here, accepts every unit; Hero and Soldiers accept only units of the matching type.
    /// </summary>
    public bool CheckHeroOrArmy(MelneLor.AI_FightUnit unit)
    {
        if (HeroOrArmy == HeroOrArmyEnum.HeroAndSoldiers)
            return true;
        if (HeroOrArmy == HeroOrArmyEnum.Hero && unit.UnitType != UnitType.Hero)
            return false;
        if (HeroOrArmy == HeroOrArmyEnum.Soldiers && unit.UnitType != UnitType.Soldiers)
            return false;

        return true;
    }
    public RangeTriggerEnum SubRange { get { return (RangeTriggerEnum)_SubRange; } }
    public RangeTypeEnum RangeType { get { return (RangeTypeEnum)_RangeType; } }
    public SelfOrEnemyEnum SelfOrEnemy { get { return (SelfOrEnemyEnum)_SelfOrEnemy; } }
    public HeroOrArmyEnum HeroOrArmy { get { return (HeroOrArmyEnum)_HeroOrArmy; } }
    public RangeTriggerEnum ObjectType { get { return (RangeTriggerEnum)_ObjectType; } }
    public RangeTriggerEnum SubObjectType { get { return (RangeTriggerEnum)_SubObjectType; } }
    public XingzhuangEnum Xingzhuang { get { return (XingzhuangEnum)_Xingzhuang; } }
    public SkillRangeDirection Direction { get { return (SkillRangeDirection)_Direction; } }
    public float YuandianDirectionRadian { get { return RangeDirection2Radian(YuandianDirection); } }
    public float DirectionRadian { get { return RangeDirection2Radian(Direction); } }
    /// <summary>
    /// Maps each listed direction to an angle in radians. Front is 0, Left is π/2, Back is π and
    /// Right is 3π/2. Any value not listed falls to the default of 4π/3.
    /// </summary>
    private float RangeDirection2Radian(SkillRangeDirection d)
    {
        switch (d)
        {
            case SkillRangeDirection.Front: return 0;
            case SkillRangeDirection.FrontLeft: return 1.0471976f;
            case SkillRangeDirection.FrontRight: return 5.2359877f;
            case SkillRangeDirection.Back: return 3.1415927f;
            case SkillRangeDirection.BackLeft: return 2.0943952f;
            case SkillRangeDirection.Left: return 1.5707964f;
            case SkillRangeDirection.Right: return 4.712389f;
            default: return 4.1887903f;
        }
    }
    public SkillRangeDirection YuandianDirection { get { return (SkillRangeDirection)_YuandianDirection; } }
    /// <summary>
    /// Moves the origin cell YuandianDis steps away from the unit. The step direction is the unit's
    /// facing combined first with Direction and then with YuandianDirection. Stepping stops early
    /// at the first missing neighbor cell. For example, with YuandianDis 3 and no cell after the
    /// first step, the result is one cell away. With a distance of 0 or less, or direction None,
    /// the input cell comes back unchanged.
    /// </summary>
    public MelneLor.FightGrid OffsetYuandian(MelneLor.BaseMap map, MelneLor.FightGrid yuandian, AIDirection roleDir)
    {
        MelneLor.FightGrid final = yuandian;
        if (YuandianDis > 0
            && YuandianDirection != SkillRangeDirection.None)
        {
            // Only the local copy of roleDir is changed; the caller's value is not.
            roleDir = MelneLor.AIExtension.CombineDirection(roleDir, this.Direction);
            AIDirection aidirection = MelneLor.AIExtension.CombineDirection(roleDir, YuandianDirection);
            for (int k = 0; k < YuandianDis; k++)
            {
                var next = map.GetCellInDirection(final.Column, final.Row, aidirection);
                if (next != null)
                {
                    final = next;
                }
                else
                {
                    break;
                }
            }
        }
        return final;
    }
    /// <summary>
    /// Appends every field, derived radian value and cached column index one after another with no
    /// separators. A null parsed array adds nothing, but its float is still appended.
    /// </summary>
    public StringBuilder conStr()
    {
        StringBuilder re = new StringBuilder();
        re.Append(ID);
        re.Append(IsSelf);
        re.Append(XingzhuangCanshu1);
        re.Append(XingzhuangCanshu2);
        re.Append(FanweiType);
        re.Append(_SubRange);
        re.Append(_RangeType);
        re.Append(_SelfOrEnemy);
        re.Append(_HeroOrArmy);
        re.Append(_ObjectType);
        re.Append(_SubObjectType);
        re.Append(_Xingzhuang);
        re.Append(_Direction);
        re.Append(YuandianDirectionRadian);
        re.Append(DirectionRadian);
        re.Append(DirectionRadian);
        re.Append(_YuandianDirection);
        re.Append(YuandianDis);

        int i = 0;
        for (i = 0; i < (_3rdObjectTypeIntArray != null ? _3rdObjectTypeIntArray.Length : 0); ++i)
        {
            re.Append(_3rdObjectTypeIntArray[i]);
        }

        re.Append(_3rdObjectTypeFloat);
        for (i = 0; i < (_2rdSubRangeIntArray != null ? _2rdSubRangeIntArray.Length : 0); ++i)
        {
            re.Append(_2rdSubRangeIntArray[i]);
        }

        re.Append(_2rdSubRangeFloat);
        re.Append(IID);
        re.Append(IFanweiType);
        re.Append(ISubObjectType);
        re.Append(IRangeType);
        re.Append(ISelfOrEnemy);
        re.Append(IHeroOrArmy);
        re.Append(IIsSelf);
        re.Append(IObjectType);
        re.Append(IXingzhuang);
        re.Append(IDirection);
        re.Append(IXingzhuangCanshu1);
        re.Append(IXingzhuangCanshu2);
        re.Append(IYuandianDirection);
        re.Append(IYuandianDis);
        re.Append(I3rdObjectType);
        re.Append(I2rdSubRange);
        re.Append(ISubRange);

        return re;
    }
}

/*
 * Holds one row of the hero table as a typed, read-only record and answers stat and lookup
 * questions about it. FillFieldIndex must run first: it turns column names into column positions
 * and stores them in static fields that every instance shares. The constructor then reads one row
 * through those positions, converts each cell to a short, int, float, string, enum or flag, and
 * keeps the result in readonly fields. Properties expose those values, Calculation* combines the
 * star level with the level row from SData_FightKeyValueMath, and conStr appends every stored
 * index and value to one StringBuilder.
 */
using System;
using System.Collections.Generic;
using System.Text;
using UnityEngine;

public class HeroDataInfo : IHeroInfo
{
    /// <summary>
    /// Column positions filled by FillFieldIndex. Because they are static, every HeroDataInfo reads
    /// with the same layout, so only one table layout can be in use at a time.
    /// </summary>
    internal static short IID;
    internal static short IEEID;
    internal static short IShengjieID;
    internal static short IName;
    internal static short IHanhua;
    internal static short ISex;
    internal static short IMingziID;
    internal static short ISpecial;
    internal static short IHistory;
    internal static short IYouxianZhenwei;
    internal static short IType;
    internal static short IMorenXing;
    internal static short IArmy;
    internal static short IHeroZhenying;
    internal static short IIsZhaomu;
    internal static short IIsLoadingShow;
    internal static short ITypeIcon;
    /// <summary>
    /// Per-slot column positions; FillFieldIndex sizes ISkills and ISkillAtks to 9 and IJibans to
    /// 4. The constructor indexes them directly, so they are null until FillFieldIndex has run.
    /// </summary>
    internal static short[] ISkills;
    internal static short[] IJibans;
    internal static short IAtkRange;
    internal static short ISpeed;
    internal static short IHeroFace;
    internal static short IHeroFaceBeijing;
    internal static short IZidongType;
    internal static short ITipo;
    internal static short IHeroZiyuanBaoScale;
    internal static short IHorseZiyuanBaoScale;
    internal static short IWuli;
    internal static short IZhili;
    internal static short ITongshuai;
    internal static short IAnimaTemplate;
    internal static short IHeroBanshen;
    internal static short ISurrenderCostID;
    internal static short[] ISkillAtks;
    internal static short IZiyuanBaoming;
    internal static short IArmyTaopao;
    internal static short IZiyuanBaomingZuoqi;
    internal static short IHeroZhaomuType;
    internal static short IStartNengliang;
    internal static short IType1;
    internal static short IType2;
    internal static short IType3;
    internal static short INum1;
    internal static short INum2;
    internal static short INum3;
    internal static short IXuliTimes;
    internal static short IYinchangAudioFx;
    internal static short ISuipianType;
    internal static short ITongYongSuiPian;
    internal static short IHtitleHeroTitle;
    internal static short IWushuang;
    internal static short IHeroDeadAudioFx;
    internal static short IIsWeizhi;
    internal static short ILiezhuanXianshi;
    internal static short ISuipianMiaoshu;
    internal static short IMoxingRange;
    internal static short IBaotiTime;
    internal static short IPinzhi;
    internal static short IHeroFaceOffSetY;
    internal static short IZhaomuCost;
    internal static short IZhaomuGet;
    internal static short IRunTuoweiTX;
    /// <summary>
    /// Per-row values copied out of the table by the constructor. Most are readonly and cannot
    /// change after construction; the non-readonly ones here have no setter in this class.
    /// </summary>
    short _HeroZiyuanBaoScale;
    short _HorseZiyuanBaoScale;
    public readonly int _HeroFaceID;
    public readonly int _ID;
    public readonly int _Type1;
    public readonly int _Type2;
    public readonly int _Type3;
    public readonly int _ShengjieID;
    public readonly string _ZiyuanBaoming;
    public readonly Sex _Sex;
    public readonly short SurrenderCostID;
    public readonly short _MingziID;
    public readonly string _YouxianZhenwei;
    public readonly HeroType _Type;
    public readonly short _MorenXing;
    public readonly HeroZhenyingEnum _HeroZhenying;
    public readonly bool IsZhaomu;
    public readonly bool IsLoadingShow;
    public readonly bool IsWushuang;
    public readonly short _TypeIcon;
    public readonly short HeroZhaomuType;
    public readonly short _AtkRange;
    public readonly short _Speed;
    public readonly string _HeroBanshen;
    public readonly string HtitleHeroTitle;
    public readonly short[] _SkillAtks;
    public readonly int[] _Skills;
    public readonly int[] _Jibans;
    public readonly int _Army;
    public readonly int SuipianType;
    public readonly int TongYongSuiPian;
    public readonly int IsWeizhi;
    public readonly int _EEID;
    public readonly short _MoxingRange;
    readonly int _RunTuoweiTX;
    public readonly int[] QualityMax;
    public readonly int _BaotiTime;
    public readonly int _Pinzhi;
    public readonly int _ZhaomuCost;
    public readonly int _ZhaomuGet;
    short _ZidongType;
    public readonly short _Tipo;
    public readonly short _Wuli;
    public readonly short _Zhili;
    readonly short _Tongshuai;
    short m_HeroFaceOffSetY;
    public readonly short _StartNengliang;
    readonly float _Num1;
    readonly float _Num2;
    readonly float _Num3;
    public readonly short _XuliTimes;
    public readonly string _Name;
    public readonly string _Hanhua;
    public readonly int _LiezhuanXianshi;
    public readonly string SuipianMiaoshu;
    public readonly string _Special;
    public readonly string History;
    public readonly string _HeroFace;
    public readonly string _HeroFaceBeijing;
    public readonly string _ZiyuanBaomingZuoqi;
    public readonly float _ArmyTaopao;
    public readonly int _HeroDeadAudioFx;
    /// <summary>
    /// Set only through the jbSList property. It stays null until a caller assigns it, and conStr
    /// skips it while it is null.
    /// </summary>
    Dictionary<int, int> _jbSList;
    /// <summary>
    /// The reference is readonly, but the dictionary's contents can still change. The constructor
    /// adds no entries, so GetSKCLID returns 0 until entries are added.
    /// </summary>
    public readonly Dictionary<int, int[]> QualityList = PrivaLix.Create<Dictionary<int, int[]>>(new Dictionary<int, int[]>());
    short _AnimaTemplateID;
    int _YinchangAudioFx;
    /// <summary>
    /// Reads every cell of the given row through the static column positions. FillFieldIndex must
    /// already have run for the same reader layout, or the skill and jiban loops fail on null index
    /// arrays.
    /// </summary>
    internal HeroDataInfo(ITabReader reader, int row)
    {
        //英雄数值
        _ID = reader.GetI32(IID, row);
        // The column is read as a 16-bit value and widened into an int field; several other int
        // fields below are filled the same way.
        _EEID = reader.GetI16(IEEID, row);
        _Sex = (Sex)reader.GetI16(ISex, row);
        _ShengjieID = reader.GetI16(IShengjieID, row);
        _MingziID = reader.GetI16(IMingziID, row);
        _Type = (HeroType)reader.GetI16(IType, row);
        _MorenXing = reader.GetI16(IMorenXing, row);
        _YouxianZhenwei = reader.GetS(IYouxianZhenwei, row);
        _HeroZhenying = (HeroZhenyingEnum)reader.GetI16(IHeroZhenying, row);
        // A flag is true only when the cell equals exactly 1. 0, 2 or -1 all give false.
        IsZhaomu = reader.GetI16(IIsZhaomu, row) == 1;
        IsLoadingShow = reader.GetI16(IIsLoadingShow, row) == 1;
        IsWushuang = reader.GetI16(IWushuang, row) == 1;
        _TypeIcon = reader.GetI16(ITypeIcon, row);
        _AtkRange = reader.GetI16(IAtkRange, row);
        _Speed = reader.GetI16(ISpeed, row);
        _HeroBanshen = reader.GetS(IHeroBanshen, row);
        SurrenderCostID = reader.GetI16(ISurrenderCostID, row);
        _ZiyuanBaomingZuoqi = reader.GetS(IZiyuanBaomingZuoqi, row);
        _HeroDeadAudioFx = reader.GetI32(IHeroDeadAudioFx, row);
        _YinchangAudioFx = reader.GetI32(IYinchangAudioFx, row);
        _HeroZiyuanBaoScale = reader.GetI16(IHeroZiyuanBaoScale, row);
        _HorseZiyuanBaoScale = reader.GetI16(IHorseZiyuanBaoScale, row);
        _MoxingRange = reader.GetI16(IMoxingRange, row);
        _RunTuoweiTX = reader.GetI32(IRunTuoweiTX, row);
        // Nine slots, matching the nine Skill/SkillAtk column pairs found by FillFieldIndex.
        _SkillAtks = PrivaLix.Create<short[]>(new short[9]);
        _Skills = PrivaLix.Create<int[]>(new int[9]);
        // Slot i takes columns SkillAtk(i+1) and Skill(i+1), so slot 0 is read from SkillAtk1 and
        // Skill1.
        for (int i = 0; i < 9; i++)
        {
            _SkillAtks[i] = reader.GetI16(ISkillAtks[i], row);
            _Skills[i] = reader.GetI32(ISkills[i], row);
        }
        // Four slots from Jiban1 to Jiban4. Each is read as a 16-bit value and stored as an int.
        _Jibans = PrivaLix.Create<int[]>(new int[4]);
        for (int i = 0; i < 4; i++)
        {
            _Jibans[i] = reader.GetI16(IJibans[i], row);
        }
        // The stored integer is divided by 100, so a cell of 150 becomes 1.5f and a cell of 25
        // becomes 0.25f.
        _ArmyTaopao = reader.GetI16(IArmyTaopao, row) / 100f;
        _Army = reader.GetI32(IArmy, row);
        _Name = reader.GetS(IName, row);
        _Hanhua = reader.GetS(IHanhua, row);
        _LiezhuanXianshi = reader.GetI16(ILiezhuanXianshi, row);
        SuipianMiaoshu = reader.GetS(ISuipianMiaoshu, row);
        _Special = reader.GetS(ISpecial, row);
        History = reader.GetS(IHistory, row);
        _HeroFace = reader.GetS(IHeroFace, row);
        _HeroFaceBeijing = reader.GetS(IHeroFaceBeijing, row);
        _ZiyuanBaoming = reader.GetS(IZiyuanBaoming, row);
        //有特殊头像的，由策划配置时按约定添加“F”,这里需要截掉
        _HeroFaceID = int.Parse(_HeroFace.Substring(1, _HeroFace.Length - 1));
        _Type1 = reader.GetI16(IType1, row);
        _Type2 = reader.GetI16(IType2, row);
        _Type3 = reader.GetI16(IType3, row);
        _Num1 = reader.GetF(INum1, row);
        _Num2 = reader.GetF(INum2, row);
        _Num3 = reader.GetF(INum3, row);
        _XuliTimes = reader.GetI16(IXuliTimes, row);
        _ZidongType = reader.GetI16(IZidongType, row);
        _Tipo = reader.GetI16(ITipo, row);
        _Wuli = reader.GetI16(IWuli, row);
        _Zhili = reader.GetI16(IZhili, row);
        _Tongshuai = reader.GetI16(ITongshuai, row);
        _AnimaTemplateID = reader.GetI16(IAnimaTemplate, row);
        _StartNengliang = reader.GetI16(IStartNengliang, row);
        HeroZhaomuType = reader.GetI16(IHeroZhaomuType, row);
        SuipianType = reader.GetI16(ISuipianType, row);
        TongYongSuiPian = reader.GetI16(ITongYongSuiPian, row);
        HtitleHeroTitle = reader.GetS(IHtitleHeroTitle, row);
        IsWeizhi = reader.GetI16(IIsWeizhi, row);
        _BaotiTime = reader.GetI16(IBaotiTime, row);
        _Pinzhi = reader.GetI16(IPinzhi, row);
        _ZhaomuCost = reader.GetI16(IZhaomuCost, row);
        _ZhaomuGet = reader.GetI16(IZhaomuGet, row);
        m_HeroFaceOffSetY = reader.GetI16(IHeroFaceOffSetY, row);
    }
    /// <summary>
    /// Looks up each column by its header name and caches the position in the static fields. Call
    /// it once per table layout, before building any HeroDataInfo from that reader.
    /// </summary>
    internal static void FillFieldIndex(ITabReader reader)
    {
        IID = reader.ColumnName2Index("ID");
        IEEID = reader.ColumnName2Index("EEID");
        IShengjieID = reader.ColumnName2Index("ShengjieID");
        IName = reader.ColumnName2Index("Name");
        IHanhua = reader.ColumnName2Index("Hanhua");
        ILiezhuanXianshi = reader.ColumnName2Index("LiezhuanXianshi");
        ISuipianMiaoshu = reader.ColumnName2Index("SuipianMiaoshu");
        ISex = reader.ColumnName2Index("Sex");
        IMingziID = reader.ColumnName2Index("MingziID");
        ISpecial = reader.ColumnName2Index("Special");
        IHistory = reader.ColumnName2Index("History");
        IYouxianZhenwei = reader.ColumnName2Index("YouxianZhenwei");
        IType = reader.ColumnName2Index("Type");
        IMorenXing = reader.ColumnName2Index("MorenXing");
        IArmy = reader.ColumnName2Index("Army");
        IHeroZhenying = reader.ColumnName2Index("HeroZhenying");
        IIsZhaomu = reader.ColumnName2Index("IsZhaomu");
        IIsLoadingShow = reader.ColumnName2Index("IsLoadingShow");
        IWushuang = reader.ColumnName2Index("Wushuang");
        ITypeIcon = reader.ColumnName2Index("TypeIcon");
        IAtkRange = reader.ColumnName2Index("AtkRange");
        ISpeed = reader.ColumnName2Index("Speed");
        IHeroFace = reader.ColumnName2Index("HeroFace");
        IHeroFaceBeijing = reader.ColumnName2Index("HeroFaceBeijing");
        IHeroBanshen = reader.ColumnName2Index("HeroBanshen");
        IZiyuanBaoming = reader.ColumnName2Index("ZiyuanBaoming");
        IArmyTaopao = reader.ColumnName2Index("ArmyTaopao");
        ISurrenderCostID = reader.ColumnName2Index("SurrenderCostID");
        IZiyuanBaomingZuoqi = reader.ColumnName2Index("ZiyuanBaomingZuoqi");
        // Fresh index arrays are made on every call, so a second call replaces the positions used
        // by any constructor that runs after it.
        ISkillAtks = PrivaLix.Create<short[]>(new short[9]);
        ISkills = PrivaLix.Create<short[]>(new short[9]);
        for (int i = 0; i < 9; i++)
        {
            // Slot numbers start at 1 in the headers, giving names such as "Skill1" and
            // "SkillAtk9" for slots 0 and 8.
            string si = (i + 1).ToString();
            ISkillAtks[i] = reader.ColumnName2Index("SkillAtk"+si);
            ISkills[i] = reader.ColumnName2Index("Skill"+si);
        }
        IJibans = PrivaLix.Create<short[]>(new short[4]);
        for (int i = 0; i < 4; i++)
        {
            string si = (i + 1).ToString();
            IJibans[i] = reader.ColumnName2Index("Jiban"+si);
        }
        IStartNengliang = reader.ColumnName2Index("StartNengliang");
        IMoxingRange = reader.ColumnName2Index("MoxingRange");
        IHeroDeadAudioFx = reader.ColumnName2Index("HeroDeadAudioFx");
        IType1 = reader.ColumnName2Index("Type1");
        IType2 = reader.ColumnName2Index("Type2");
        IType3 = reader.ColumnName2Index("Type3");
        INum1 = reader.ColumnName2Index("Num1");
        INum2 = reader.ColumnName2Index("Num2");
        INum3 = reader.ColumnName2Index("Num3");
        IXuliTimes = reader.ColumnName2Index("XuliTimes");
        IZidongType = reader.ColumnName2Index("ZidongType");
        IHeroZiyuanBaoScale = reader.ColumnName2Index("HeroZiyuanBaoScale");
        IHorseZiyuanBaoScale = reader.ColumnName2Index("HorseZiyuanBaoScale");
        ITipo = reader.ColumnName2Index("Tipo");
        IWuli = reader.ColumnName2Index("Wuli");
        IZhili = reader.ColumnName2Index("Zhili");
        ITongshuai = reader.ColumnName2Index("Tongshuai");
        IAnimaTemplate = reader.ColumnName2Index("AnimaTemplate");
        IYinchangAudioFx = reader.ColumnName2Index("YinchangAudioFx");
        IHeroZhaomuType = reader.ColumnName2Index("HeroZhaomuType");
        ISuipianType = reader.ColumnName2Index("SuipianType");
        ITongYongSuiPian = reader.ColumnName2Index("TongyongSuipian");
        IHtitleHeroTitle = reader.ColumnName2Index("HtitleHeroTitle");
        IIsWeizhi = reader.ColumnName2Index("IsWeizhi");
        IBaotiTime = reader.ColumnName2Index("BaotiTime");
        IPinzhi = reader.ColumnName2Index("Pinzhi");
        IZhaomuCost = reader.ColumnName2Index("ZhaomuCost");
        IZhaomuGet = reader.ColumnName2Index("ZhaomuGet");
        IRunTuoweiTX = reader.ColumnName2Index("RunTuoweiTX");
        IHeroFaceOffSetY = reader.ColumnName2Index("HeroFaceOffSetY");
    }

    #region
    /// <summary>
    /// Hero rows always report BaoType.Hero. The two style properties below return a fixed 1 for
    /// every hero, whatever the row holds.
    /// </summary>
    public BaoType BaoType { get { return BaoType.Hero; } }
    public short HeroZiyuanBaoScale { get { return _HeroZiyuanBaoScale; } }
    public short HorseZiyuanBaoScale { get { return _HorseZiyuanBaoScale; } }
    public short OverheadStyle { get { return 0x1; } }
    public short QuanStyle { get { return 0x1; } }
    public int RunTuoweiTX { get { return _RunTuoweiTX; } }
    /// <summary>
    /// Turns the raw MoxingRange cell into a coarser range bucket.
    /// </summary>
    public short ModelRange
    {
        get
        {
            // Values 2 and 3 are sent to bucket 1 directly; the formula below would give 0 for
            // them.
            if (_MoxingRange == 2 || _MoxingRange == 3)
                return 1;
            // Integer division truncates toward zero. 1 gives 0, 4 gives 0, 7 gives 1, 13 gives 2
            // and 0 gives 0, because -1/6 truncates to 0.
            return (short)((_MoxingRange - 1) / 6);
        }
    }
    public short ZidongType { get { return _ZidongType; } }
    public short OverheadPanelOffset { get { return m_HeroFaceOffSetY; } }
    public int TongShuai { get { return _Tongshuai; } }
    public int Tipo { get { return _Tipo; } }
    public int Wuli { get { return _Wuli; } }
    public int Zhili { get { return _Zhili; } }
    public short StartNengliang { get { return _StartNengliang; } }
    public short TypeIcon { get { return _TypeIcon; } }
    public int YinchangAudioFx { get { return _YinchangAudioFx; } }
    /// <summary>
    /// 数值用于万分比
    /// </summary>
    public float Num1 { get { return _Num1; } }
    /// <summary>
    /// 数值用于万分比
    /// </summary>
    public float Num2 { get { return _Num2; } }
    /// <summary>
    /// 数值用于万分比
    /// </summary>
    public float Num3 { get { return _Num3; } }
    /// <summary>
    /// 能量续接数量
    /// </summary>
    public short XuliTimes { get { return _XuliTimes; } }
    public float ArmyTaopao { get { return _ArmyTaopao; } }
    #endregion

    public HeroType Type { get { return _Type; } }
    public short MorenXing { get { return _MorenXing; } }
    public int HeroFaceID { get { return _HeroFaceID; } }
    public HeroZhenyingEnum HeroZhenying { get { return _HeroZhenying; } }
    public short AtkRange { get { return _AtkRange; } }
    public short Speed { get { return _Speed; } }
    public int ZhaomuCost { get { return _ZhaomuCost; } }
    public int ZhaomuGet { get { return _ZhaomuGet; } }
    public int Pinzhi { get { return _Pinzhi; } }
    public int HeroDeadAudioFx { get { return _HeroDeadAudioFx; } }
    public int ArmyID { get { return _Army; } }
    public int BaotiTime { get { return _BaotiTime; } }
    public string ZiyuanBaomingZuoqi { get { return _ZiyuanBaomingZuoqi; } }
    public string HeroBanshen { get { return _HeroBanshen; } }
    public short[] SkillAtks { get { return _SkillAtks; } }
    public string ZiyuanBaoming { get { return _ZiyuanBaoming; } }
    public int ShengjieID { get { return _ShengjieID; } }
    public int[] Skills { get { return _Skills; } }
    public int[] Jibans { get { return _Jibans; } }
    /// <summary>
    /// The only writable property here. A setter replaces the whole dictionary reference, and a
    /// null value is allowed because conStr checks for it.
    /// </summary>
    public Dictionary<int, int> jbSList { get { return _jbSList; } set { _jbSList = value; } }
    /// <summary>
    /// 根据等级和星级，确定生命值位
    /// </summary>
    /// <param name="level"></param>
    /// <returns></returns>
    public int CalculationHP(int level, short xj)
    {
        // Looks up the level row, then adds the fixed HP for star xj to the growth HP. Stars start
        // at 1: xj=1 reads index 0, and xj below 1 or past the array length throws
        // IndexOutOfRangeException.
        FightKeyValueMathInfo fkvm = MonoEX.Singleton<SData_FightKeyValueMath>.Single.Get(level);
        int hp = fkvm.HeroGudingHP[xj-1] + fkvm.HeroGrowHP;
        return hp;
    }

    /// <summary>
    /// 根据等级和星级，确定物攻
    /// </summary>
    /// <param name="level"></param>
    /// <returns></returns>
    public int CalculationWugong(int level, short xj)
    {
        // Same pattern as CalculationHP, with the Wugong arrays.
        FightKeyValueMathInfo fkvm = MonoEX.Singleton<SData_FightKeyValueMath>.Single.Get(level);
        int wg = fkvm.HeroGudingWugong[xj-1] + fkvm.HeroGrowWugong;
        return wg;
    }

    /// <summary>
    /// 根据等级和星级，确定物防
    /// </summary>
    /// <param name="level"></param>
    /// <returns></returns>
    public int CalculationWufang(int level, short xj) 
    {
        // Same pattern, with the Wufang arrays. xj must again be at least 1.
        FightKeyValueMathInfo fkvm = MonoEX.Singleton<SData_FightKeyValueMath>.Single.Get(level);
        int wf = fkvm.HeroGudingWufang[xj - 1] + fkvm.HeroGrowWufang;
        return wf;
    }
    /// <summary>
    /// 根据等级和星级，确定最大怒气
    /// </summary>
    /// <param name="level"></param>
    /// <returns></returns>
    public float CalculationNu(int level, short xj)
    {
        // The sum is worked out as an int and only widened to float on return, so the result never
        // has a fractional part.
        FightKeyValueMathInfo fkvm = MonoEX.Singleton<SData_FightKeyValueMath>.Single.Get(level);
        int nu = fkvm.HeroGudingNu[xj - 1] + fkvm.HeroGrowNu;
        return nu;
    }

    /// <summary>
    /// 根据等级和星级，确定法攻值
    /// </summary>
    /// <param name="level"></param>
    /// <returns></returns>
    public int CalculationFagong(int level, short xj) 
    {
        // Same pattern, with the Fagong arrays. For example, if the fixed value for xj=2 is 40 and
        // the growth value is 15, the result is 55.
        FightKeyValueMathInfo fkvm = MonoEX.Singleton<SData_FightKeyValueMath>.Single.Get(level);
        int fg = fkvm.HeroGudingFagong[xj - 1] + fkvm.HeroGrowFagong;
        return fg;
    }

    /// <summary>
    /// 根据等级，确定生命值恢复,也有可能有星级决定
    /// </summary>
    /// <param name="level"></param>
    /// <returns></returns>
    public int CalculationHPHuifu(int level) { return 0; }

    /// <summary>
    /// 根据等级，确定行动力恢复
    /// </summary>
    /// <param name="level"></param>
    /// <returns></returns>
    public int CalculationPowerHuifu(int level) { return 0; }
    /// <summary>
    ///  根据等级和星级，确定法防值
    /// </summary>
    /// <param name="level"></param>
    /// <returns></returns>
    public int CalculationFafang(int level, short xj)
    {
        // Same pattern, with the Fafang arrays.
        FightKeyValueMathInfo fkvm = MonoEX.Singleton<SData_FightKeyValueMath>.Single.Get(level);
        int ff = fkvm.HeroGudingFafang[xj - 1] + fkvm.HeroGrowFafang;
        return ff;
    }

    /// <summary>
    /// 获取对应等级上，第index个精炼器材ID
    /// </summary>
    /// <param name="lv"></param>
    /// <param name="index"></param>
    /// <returns></returns>
    public int GetSKCLID(int lv, int index)
    {
        // Both the level key and the slot must exist. An index equal to or greater than the array
        // length falls through to 0 instead of throwing.
        if (QualityList.ContainsKey(lv) && QualityList[lv].Length > index)
        {
            return QualityList[lv][index];
        }
        // 0 stands for "no material" when the level or slot is missing.
        return 0;
    }
    /// <summary>
    /// 获取精炼所需最大材料数
    /// </summary>
    /// <param name="index"></param>
    /// <returns></returns>
    public int GetSKCLMaxID(int index)
    {
        // When the array is null or the index is out of range, the method returns 0.
        if (QualityMax != null && QualityMax.Length > index)
        {
            return QualityMax[index];
        }
        return 0;
    }
    /// <summary>
    /// Read from the AnimaTemplate column and fixed after construction.
    /// </summary>
    public short AnimaTemplateID
    {
        get
        {
            return _AnimaTemplateID;
        }
    }
    /// <summary>
    /// Finds the slot position, from 0 to 8, of a skill ID in the Skills array. Callers can use
    /// that position to pick the matching SkillAtks entry.
    /// </summary>
    public short GetSkillIndex(int skillID)
    {
        // A linear scan from slot 0 upward, so when the same ID appears in two slots, the lower
        // slot wins.
        for (short i = (short)_Skills.Length, inx = 0; inx < i; ++inx)
            if (_Skills[inx] == skillID)
                return inx;
        // -1 means the ID is in none of the slots.
        return -1;
    }
    #region
    public int ID { get { return _ID; } }
    public int EEID { get { return _EEID; } }
    public int Type1 { get { return _Type1; } }
    public int Type2 { get { return _Type2; } }
    public int Type3 { get { return _Type3; } }
    public Sex Sex { get { return _Sex; } }
    public short MingziID { get { return _MingziID; } }
    public string Name { get { return _Name; } }
    public string YouxianZhenwei { get { return _YouxianZhenwei; } }
    public string Hanhua { get { return _Hanhua; } }
    public int LiezhuanXianshi { get { return _LiezhuanXianshi; } }
    public string Special { get { return _Special; } }
    public string HeroFace { get { return _HeroFace; } }
    public string HeroFaceBeijing { get { return _HeroFaceBeijing; } }
    #endregion
    /// <summary>
    /// Builds one long string from every static column position followed by every instance value.
    /// Many values are appended twice, once through the field and once through its property.
    /// </summary>
    public StringBuilder conStr()
    {
        // Values are appended back to back with no separator, so neighbouring numbers run together
        // in the text.
        StringBuilder sb = new StringBuilder();
        sb.Append(IID);
        sb.Append(IEEID);
        sb.Append(IShengjieID);
        sb.Append(IName);
        sb.Append(IHanhua);
        sb.Append(ISex);
        sb.Append(IMingziID);
        sb.Append(ISpecial);
        sb.Append(IHistory);
        sb.Append(IYouxianZhenwei);
        sb.Append(IType);
        sb.Append(IMorenXing);
        sb.Append(IArmy);
        sb.Append(IHeroZhenying);
        sb.Append(IIsZhaomu);
        sb.Append(IIsLoadingShow);
        sb.Append(ITypeIcon);
        // One counter is shared by every array loop below; each loop resets it to 0.
        int i = 0;
        // The null check means an index array that FillFieldIndex has not yet created adds
        // nothing, where indexing it directly would throw.
        for (i = 0; i < (ISkills != null ? ISkills.Length : 0); i++)
        {
            sb.Append(ISkills[i]);
        }
        for (i = 0; i < (IJibans != null ? IJibans.Length : 0); i++)
        {
            sb.Append(IJibans[i]);
        }
        sb.Append(IAtkRange);
        sb.Append(ISpeed);
        sb.Append(IHeroFace);
        sb.Append(IHeroFaceBeijing);
        sb.Append(IZidongType);
        sb.Append(ITipo);
        sb.Append(IHeroZiyuanBaoScale);
        sb.Append(IHorseZiyuanBaoScale);
        sb.Append(IWuli);
        sb.Append(IZhili);
        sb.Append(ITongshuai);
        sb.Append(IAnimaTemplate);
        sb.Append(IHeroBanshen);
        sb.Append(ISurrenderCostID);
        for (i = 0; i < (ISkillAtks != null ? ISkillAtks.Length : 0); i++)
        {
            sb.Append(ISkillAtks[i]);
        }
        sb.Append(IZiyuanBaoming);
        sb.Append(IArmyTaopao);
        sb.Append(IZiyuanBaomingZuoqi);
        sb.Append(IHeroZhaomuType);
        sb.Append(IStartNengliang);
        sb.Append(IType1);
        sb.Append(IType2);
        sb.Append(IType3);
        sb.Append(INum1);
        sb.Append(INum2);
        sb.Append(INum3);
        sb.Append(IXuliTimes);
        sb.Append(IYinchangAudioFx);
        sb.Append(ISuipianType);
        sb.Append(ITongYongSuiPian);
        sb.Append(IHtitleHeroTitle);
        sb.Append(IWushuang);
        sb.Append(IHeroDeadAudioFx);
        sb.Append(IIsWeizhi);
        sb.Append(ILiezhuanXianshi);
        sb.Append(ISuipianMiaoshu);
        sb.Append(IMoxingRange);
        sb.Append(IBaotiTime);
        sb.Append(IPinzhi);
        sb.Append(IHeroFaceOffSetY);
        sb.Append(IZhaomuCost);
        sb.Append(IZhaomuGet);
        sb.Append(IRunTuoweiTX);
        // Everything before this point comes from the shared static positions; from here on the
        // values belong to this row.
        sb.Append(_HeroFaceID);
        sb.Append(_ID);
        sb.Append(_Type1);
        sb.Append(_Type2);
        sb.Append(_Type3);
        sb.Append(_ShengjieID);
        sb.Append(_ZiyuanBaoming);
        sb.Append(_Sex);
        sb.Append(SurrenderCostID);
        sb.Append(_MingziID);
        sb.Append(_YouxianZhenwei);
        sb.Append(_Type);
        sb.Append(_MorenXing);
        sb.Append(_HeroZhenying);
        sb.Append(IsZhaomu);
        sb.Append(IsLoadingShow);
        sb.Append(IsWushuang);
        sb.Append(_TypeIcon);
        sb.Append(HeroZhaomuType);
        sb.Append(_AtkRange);
        sb.Append(_Speed);
        sb.Append(_HeroBanshen);
        sb.Append(HtitleHeroTitle);
        for (i = 0; i < (_SkillAtks != null ? _SkillAtks.Length : 0); i++)
        {
            sb.Append(_SkillAtks[i]);
        }
        for (i = 0; i < (_Skills != null ? _Skills.Length : 0); i++)
        {
            sb.Append(_Skills[i]);
        }
        for (i = 0; i < (_Jibans != null ? _Jibans.Length : 0); i++)
        {
            sb.Append(_Jibans[i]);
        }
        sb.Append(_Army);
        sb.Append(SuipianType);
        sb.Append(TongYongSuiPian);
        sb.Append(IsWeizhi);
        sb.Append(_MoxingRange);
        sb.Append(_RunTuoweiTX);
        // Each QualityList entry adds its level key followed by its material IDs, in the
        // dictionary's enumeration order.
        if (QualityList != null)
            foreach (KeyValuePair<int, int[]> kv in QualityList)
            {
                sb.Append(kv.Key);

                for (i = 0; i < (kv.Value != null ? kv.Value.Length : 0); i++)
                {
                    sb.Append(kv.Value[i]);
                }
            }
        // Adds nothing while QualityMax is null.
        for (i = 0; i < (QualityMax != null ? QualityMax.Length : 0); i++)
        {
            sb.Append(QualityMax[i]);
        }
        sb.Append(_BaotiTime);
        sb.Append(_Pinzhi);
        sb.Append(_ZhaomuCost);
        sb.Append(_ZhaomuGet);
        sb.Append(RunTuoweiTX);
        // ModelRange is the bucketed value, not the raw MoxingRange appended earlier.
        sb.Append(ModelRange);
        sb.Append(ZidongType);
        sb.Append(_ZidongType);
        sb.Append(_Tipo);
        sb.Append(_Wuli);
        sb.Append(_Zhili);
        sb.Append(_Tongshuai);
        sb.Append(OverheadPanelOffset);
        sb.Append(m_HeroFaceOffSetY);
        sb.Append(TongShuai);
        sb.Append(Tipo);
        sb.Append(Wuli);
        sb.Append(Zhili);
        sb.Append(_StartNengliang);
        sb.Append(StartNengliang);
        sb.Append(TypeIcon);
        sb.Append(YinchangAudioFx);
        sb.Append(_Num1);
        sb.Append(_Num2);
        sb.Append(_Num3);
        sb.Append(Num1);
        sb.Append(Num2);
        sb.Append(Num3);
        sb.Append(XuliTimes);
        sb.Append(_XuliTimes);
        sb.Append(_Name);
        sb.Append(_Hanhua);
        sb.Append(_LiezhuanXianshi);
        sb.Append(SuipianMiaoshu);
        sb.Append(_Special);
        sb.Append(History);
        sb.Append(_HeroFace);
        sb.Append(_HeroFaceBeijing);
        sb.Append(_ZiyuanBaomingZuoqi);
        sb.Append(_ArmyTaopao);
        sb.Append(ArmyTaopao);
        sb.Append(Type);
        sb.Append(MorenXing);
        sb.Append(HeroFaceID);
        sb.Append(HeroZhenying);
        sb.Append(AtkRange);
        sb.Append(Speed);
        sb.Append(ZhaomuCost);
        sb.Append(ZhaomuGet);
        sb.Append(Pinzhi);
        sb.Append(_HeroDeadAudioFx);
        sb.Append(HeroDeadAudioFx);
        sb.Append(ArmyID);
        sb.Append(BaotiTime);
        sb.Append(ZiyuanBaomingZuoqi);
        sb.Append(HeroBanshen);
        for (i = 0; i < (SkillAtks != null ? SkillAtks.Length : 0); i++)
        {
            sb.Append(SkillAtks[i]);
        }
        sb.Append(ZiyuanBaoming);
        sb.Append(ShengjieID);
        for (i = 0; i < (Skills != null ? Skills.Length : 0); i++)
        {
            sb.Append(Skills[i]);
        }
        for (i = 0; i < (Jibans != null ? Jibans.Length : 0); i++)
        {
            sb.Append(Jibans[i]);
        }
        // Each pair adds its key and then its value, and nothing is added while the dictionary is
        // null.
        if (_jbSList != null)
            foreach (KeyValuePair<int, int> kv in _jbSList)
            {
                sb.Append(kv.Key);
                sb.Append(kv.Value);
            }
        sb.Append(ID);
        sb.Append(Type1);
        sb.Append(Type2);
        sb.Append(Type3);
        sb.Append(Sex);
        sb.Append(MingziID);
        sb.Append(Name);
        sb.Append(YouxianZhenwei);
        sb.Append(Hanhua);
        sb.Append(LiezhuanXianshi);
        sb.Append(Special);
        sb.Append(HeroFace);
        sb.Append(HeroFaceBeijing);
        // The last value appended is the raw YinchangAudioFx field, after its property was already
        // appended earlier.
        sb.Append(_YinchangAudioFx);
        return sb;
    }
}

/*
 * Turns rows of the Army table into ArmyInfo objects in steps that must come in order.
 * FillFieldIndex looks up each column's index by name into the static I* fields shared by every
 * row. The constructor then reads one row through those indices and parses its '|' lists into ids
 * and restraint pairs. BuildLinks later swaps the ids for Skill and Audio objects once those
 * tables are loaded. The Calculation* methods derive a soldier's stats for a level and hero stat,
 * and conStr strings the raw row values together.
 */
using System;
using System.Collections.Generic;
using System.Globalization;
using System.Text;

/// <summary>
/// One row of the Army table: a kind of soldier. Lists are '|'-separated ids; Restraint lists the
/// soldier types this army is strong or weak against as "type:modulus" pairs (e.g. "3:1.2|4:0.8").
/// Times are milliseconds, DefProportion and AtkHeroXueruo hundredths in the table. The base stats
/// grow with the soldiers' level through FightKeyValueMath (ArmyGrow*) and scale with the leading
/// hero's stat (100 is unscaled).
/// </summary>
public class ArmyInfo
{
    /// <summary>
    /// Column indices shared by all rows; they stay 0 until FillFieldIndex runs, so it has to be
    /// called before any row is constructed.
    /// </summary>
    internal static short IID;
    internal static short IName;
    internal static short IType;
    internal static short IIsZhaomu;
    internal static short ISpeed;
    internal static short IAtkRange;
    internal static short IMoxingRange;
    internal static short ISuperSkillCountWeight;
    internal static short IDirectionGuideType;
    internal static short IZiyuanBaoming;
    internal static short IZiyuanBaomingZuoqi;
    internal static short ISoldierBanshen;
    internal static short ISkillAtks;
    internal static short ISkills;
    internal static short IBishaSkills;
    internal static short IJinshenSkill;
    internal static short IDeadAudios;
    internal static short IDefProportion;
    internal static short IAtkHeroXueruo;
    internal static short IRestraint;
    internal static short IHP;
    internal static short IWugong;
    internal static short IWufang;
    internal static short IFagong;
    internal static short IFafang;
    internal static short INu;

    public readonly int ID;
    public readonly string Name;
    public readonly SoldierType Type;
    public readonly bool IsZhaomu;
    public readonly short Speed;
    public readonly int AtkRange;
    public readonly short ModelRange;
    public readonly short SuperSkillCountWeight;
    public readonly DirectionGuideSchemeType DirectionGuideType;
    public readonly string ZiyuanBaoming;
    public readonly string ZiyuanBaomingZuoqi;
    public readonly string SoldierBanshen;
    public readonly string[] SkillAtks;
    public readonly int JinshenSkill;
    public readonly float DefProportion;
    public readonly float AtkHeroXueruo;
    /// <summary>
    /// Raw ids as read from the row; BuildLinks turns them into the public object arrays below.
    /// </summary>
    readonly int[] SkillIDs;
    readonly int[] BishaSkillIDs;
    readonly int[] DeadAudioIDs;
    readonly ArmyRestraintOnce[] Restraints;
    /// <summary>
    /// Base stats before growth and hero scaling; they are read only through the Calculation*
    /// methods.
    /// </summary>
    readonly int HP, Wugong, Wufang, Fagong, Fafang, Nu;

    /// <summary>
    /// These stay null until BuildLinks runs.
    /// </summary>
    public Skill[] SkillObjs;
    public Skill[] BishaSkills;
    public Skill JinshenSkillObj;
    public AudioInfo[] DeadAudios;

    public ArmyInfo(ITabReader reader, int row)
    {
        ID = reader.GetI32(IID, row);
        Name = reader.GetS(IName, row);
        Type = (SoldierType)reader.GetI16(IType, row);
        // Only a cell value of exactly 1 counts as true; 0, 2 or any other number gives false.
        IsZhaomu = reader.GetI16(IIsZhaomu, row) == 1;
        Speed = reader.GetI16(ISpeed, row);
        AtkRange = reader.GetI32(IAtkRange, row);
        ModelRange = reader.GetI16(IMoxingRange, row);
        SuperSkillCountWeight = reader.GetI16(ISuperSkillCountWeight, row);
        DirectionGuideType = (DirectionGuideSchemeType)reader.GetI16(IDirectionGuideType, row);
        ZiyuanBaoming = reader.GetS(IZiyuanBaoming, row);
        ZiyuanBaomingZuoqi = reader.GetS(IZiyuanBaomingZuoqi, row);
        SoldierBanshen = reader.GetS(ISoldierBanshen, row);
        string atks = reader.GetS(ISkillAtks, row);
        // An empty cell gives an empty array rather than a single empty string, which Split on ""
        // would return.
        SkillAtks = string.IsNullOrEmpty(atks) ? new string[0] : atks.Split('|');
        SkillIDs = IntArray(reader.GetS(ISkills, row));
        BishaSkillIDs = IntArray(reader.GetS(IBishaSkills, row));
        JinshenSkill = reader.GetI32(IJinshenSkill, row);
        DeadAudioIDs = IntArray(reader.GetS(IDeadAudios, row));
        // Integer cell divided as a float: 150 becomes 1.5, 85 becomes 0.85.
        DefProportion = reader.GetI32(IDefProportion, row) / 100f;
        AtkHeroXueruo = reader.GetI32(IAtkHeroXueruo, row) / 100f;
        string restraint = reader.GetS(IRestraint, row);
        // Each pair is split on ':'; the type is parsed as an int and cast to SoldierType, and the
        // modulus is parsed with the invariant culture so '.' is the decimal point on any locale.
        // A pair without ':' or with a non-numeric part throws while the row is built.
        Restraints = string.IsNullOrEmpty(restraint) ? new ArmyRestraintOnce[0] : Array.ConvertAll(restraint.Split('|'), s =>
        {
            string[] kv = s.Split(':');
            ArmyRestraintOnce r = new ArmyRestraintOnce();
            r.type = (SoldierType)int.Parse(kv[0]);
            r.Modulus = float.Parse(kv[1], CultureInfo.InvariantCulture);
            return r;
        });
        HP = reader.GetI32(IHP, row);
        Wugong = reader.GetI32(IWugong, row);
        Wufang = reader.GetI32(IWufang, row);
        Fagong = reader.GetI32(IFagong, row);
        Fafang = reader.GetI32(IFafang, row);
        Nu = reader.GetI32(INu, row);
    }

    static int[] IntArray(string s)
    {
        // Null or empty gives an empty array; otherwise every piece must be an integer or
        // int.Parse throws, so "12|34" becomes [12, 34].
        return string.IsNullOrEmpty(s) ? new int[0] : Array.ConvertAll(s.Split('|'), int.Parse);
    }

    /// <summary>
    /// Resolves each column name once per table; the names must match the table header as written
    /// here.
    /// </summary>
    internal static void FillFieldIndex(ITabReader reader)
    {
        IID = reader.ColumnName2Index("ID");
        IName = reader.ColumnName2Index("Name");
        IType = reader.ColumnName2Index("Type");
        IIsZhaomu = reader.ColumnName2Index("IsZhaomu");
        ISpeed = reader.ColumnName2Index("Speed");
        IAtkRange = reader.ColumnName2Index("AtkRange");
        IMoxingRange = reader.ColumnName2Index("MoxingRange");
        ISuperSkillCountWeight = reader.ColumnName2Index("SuperSkillCountWeight");
        IDirectionGuideType = reader.ColumnName2Index("DirectionGuideType");
        IZiyuanBaoming = reader.ColumnName2Index("ZiyuanBaoming");
        IZiyuanBaomingZuoqi = reader.ColumnName2Index("ZiyuanBaomingZuoqi");
        ISoldierBanshen = reader.ColumnName2Index("SoldierBanshen");
        ISkillAtks = reader.ColumnName2Index("SkillAtks");
        ISkills = reader.ColumnName2Index("Skills");
        IBishaSkills = reader.ColumnName2Index("BishaSkills");
        IJinshenSkill = reader.ColumnName2Index("JinshenSkill");
        IDeadAudios = reader.ColumnName2Index("DeadAudios");
        IDefProportion = reader.ColumnName2Index("DefProportion");
        IAtkHeroXueruo = reader.ColumnName2Index("AtkHeroXueruo");
        IRestraint = reader.ColumnName2Index("Restraint");
        IHP = reader.ColumnName2Index("HP");
        IWugong = reader.ColumnName2Index("Wugong");
        IWufang = reader.ColumnName2Index("Wufang");
        IFagong = reader.ColumnName2Index("Fagong");
        IFafang = reader.ColumnName2Index("Fafang");
        INu = reader.ColumnName2Index("Nu");
    }

    /// <summary>
    /// Run once the Skill and Audio tables are loaded; unknown ids leave null entries.
    /// </summary>
    public void BuildLinks()
    {
        // Each array keeps the length and order of its id list, so a skill's place here matches
        // its place in SkillIDs and SkillAtks.
        SkillObjs = Array.ConvertAll(SkillIDs, id => MonoEX.Singleton<SData_Skill>.Single.Get(id));
        BishaSkills = Array.ConvertAll(BishaSkillIDs, id => MonoEX.Singleton<SData_Skill>.Single.Get(id));
        // A JinshenSkill of 0 or less means the army has none and is not looked up.
        JinshenSkillObj = JinshenSkill > 0 ? MonoEX.Singleton<SData_Skill>.Single.Get(JinshenSkill) : null;
        DeadAudios = Array.ConvertAll(DeadAudioIDs, id => MonoEX.Singleton<SData_Audio>.Single.Get(id));
    }

    /// <summary>
    /// How this army fares against a soldier type; null when the row lists none for it.
    /// </summary>
    public ArmyRestraintOnce GetRestraintAttr(SoldierType type)
    {
        // Array.Find returns the first match, so if a type is listed twice only its first pair
        // counts.
        return Array.Find(Restraints, r => r.type == type);
    }

    float Grow(int value, int grow, int level, int heroStat)
    {
        // Growth is added per level and the sum scaled by the hero stat: value 100, grow 5, level
        // 10, heroStat 120 gives (100 + 50) × 120 / 100 = 180. The multiplication is done in int
        // arithmetic before the division by 100f.
        return (value + grow * level) * heroStat / 100f;
    }

    FightKeyValueMathInfo Math(int level)
    {
        return MonoEX.Singleton<SData_FightKeyValueMath>.Single.Get(level);
    }

    /// <summary>
    /// Each stat takes its own growth figure from the level's FightKeyValueMath row, so the same
    /// base grows differently at different levels.
    /// </summary>
    public float CalculationHP(int level, int heroStat) { return Grow(HP, Math(level).ArmyGrowHP, level, heroStat); }
    public float CalculationWugong(int level, int heroStat) { return Grow(Wugong, Math(level).ArmyGrowWugong, level, heroStat); }
    public float CalculationWufang(int level, int heroStat) { return Grow(Wufang, Math(level).ArmyGrowWufang, level, heroStat); }
    public float CalculationFagong(int level, int heroStat) { return Grow(Fagong, Math(level).ArmyGrowFagong, level, heroStat); }
    public float CalculationFafang(int level, int heroStat) { return Grow(Fafang, Math(level).ArmyGrowFafang, level, heroStat); }
    /// <summary>
    /// Anger is truncated to an int after scaling: 45.9 becomes 45.
    /// </summary>
    public int CalculationNu(int level, int heroStat) { return (int)Grow(Nu, Math(level).ArmyGrowNu, level, heroStat); }

    /// <summary>
    /// Appends the raw row values back to back with no separators; bools print as True or False and
    /// enums by name, and the objects made by BuildLinks are not included.
    /// </summary>
    public StringBuilder conStr()
    {
        StringBuilder b = new StringBuilder();
        b.Append(ID);
        b.Append(Name);
        b.Append(Type);
        b.Append(IsZhaomu);
        b.Append(Speed);
        b.Append(AtkRange);
        b.Append(ModelRange);
        b.Append(SuperSkillCountWeight);
        b.Append(DirectionGuideType);
        b.Append(ZiyuanBaoming);
        b.Append(ZiyuanBaomingZuoqi);
        b.Append(SoldierBanshen);
        Array.ForEach(SkillAtks, v => b.Append(v));
        Array.ForEach(SkillIDs, v => b.Append(v));
        Array.ForEach(BishaSkillIDs, v => b.Append(v));
        b.Append(JinshenSkill);
        Array.ForEach(DeadAudioIDs, v => b.Append(v));
        b.Append(DefProportion);
        b.Append(AtkHeroXueruo);
        // Each restraint pair adds its own conStr text, in the order the row listed them.
        Array.ForEach(Restraints, r => b.Append(r.conStr()));
        b.Append(HP).Append(Wugong).Append(Wufang).Append(Fagong).Append(Fafang).Append(Nu);
        return b;
    }
}

/*
 * Rows are read in two steps. FillFieldIndex stores each column's index in static fields, then the
 * constructor reads one row through them, parsing the effect list and mapping flag and type
 * columns to enums or booleans. BuildLinks then turns the stored ids into references to rows of
 * the other tables. conStr writes the raw table values out as text, using ids rather than the
 * linked objects.
 */
using System;
using System.Text;

/// <summary>
/// One row of the SkillBox table: a hit box a skill leaves on the field, with its range, how it
/// arrives, when it starts and ends, the effects it applies and its sounds. The ids are resolved
/// by BuildLinks once the other tables are loaded. TakeEffects is a '|'-separated list of effect
/// ids.
/// </summary>
public class SkillBoxInfo
{
    /// <summary>
    /// These default to 0 until FillFieldIndex sets them, so without it every field would read the
    /// first column.
    /// </summary>
    internal static short ISkillBoxID;
    internal static short ISkillRangeID;
    internal static short ISkillArriveID;
    internal static short IStartSkillTriggerID;
    internal static short IEndSkillTriggerID;
    internal static short IDiaoyongAudioFx;
    internal static short IShengcunAudioFx;
    internal static short ISiwangAudioFx;
    internal static short ITakeEffects;
    internal static short IIsLvUp;
    internal static short IIsDiejia;
    internal static short IDiejiaType;
    internal static short IDiejiaFloor;
    internal static short IBoxDanwei;

    public readonly int SkillBoxID;
    /// <summary>
    /// Kept only for BuildLinks and conStr; callers use the linked SkillRange and SkillArriveObj
    /// instead.
    /// </summary>
    private readonly int SkillRangeID;
    private readonly int SkillArriveID;
    public readonly int StartSkillTriggerID;
    public readonly int EndSkillTriggerID;
    public readonly int DiaoyongAudioFx;
    public readonly int ShengcunAudioFx;
    public readonly int SiwangAudioFx;
    public readonly int[] TakeEffects;
    public readonly LvUpEnum IsLvUp;
    public readonly bool IsDiejia;
    public readonly short DiejiaType;
    public readonly short DiejiaFloor;
    public readonly BoxDanweiEnum BoxDanwei;

    /// <summary>
    /// These references are null until BuildLinks fills them.
    /// </summary>
    public SkillRangeInfo SkillRange;
    public SkillArriveInfo SkillArriveObj;
    public SkillTriggerInfo StartSkillTrigger;
    public SkillTriggerInfo EndSkillTrigger;
    public SkillEffect[] TakeEffectObjs;
    public AudioFxInfo DiaoyongAudioFxObj;
    public AudioFxInfo ShengcunAudioFxObj;
    public AudioFxInfo SiwangAudioFxObj;

    public SkillBoxInfo(ITabReader reader, int row)
    {
        SkillBoxID = reader.GetI32(ISkillBoxID, row);
        SkillRangeID = reader.GetI32(ISkillRangeID, row);
        SkillArriveID = reader.GetI32(ISkillArriveID, row);
        StartSkillTriggerID = reader.GetI32(IStartSkillTriggerID, row);
        EndSkillTriggerID = reader.GetI32(IEndSkillTriggerID, row);
        DiaoyongAudioFx = reader.GetI32(IDiaoyongAudioFx, row);
        ShengcunAudioFx = reader.GetI32(IShengcunAudioFx, row);
        SiwangAudioFx = reader.GetI32(ISiwangAudioFx, row);
        string effects = reader.GetS(ITakeEffects, row);
        // For example, "3|7|12" gives {3, 7, 12}, and a null or empty cell gives an empty array. A
        // piece that is not a whole number, such as the empty one in "3||7", makes int.Parse
        // throw, which ends the whole SkillBox load.
        TakeEffects = string.IsNullOrEmpty(effects) ? new int[0] : Array.ConvertAll(effects.Split('|'), int.Parse);
        IsLvUp = (LvUpEnum)reader.GetI16(IIsLvUp, row);
        // Only a stored 1 counts as true.
        IsDiejia = reader.GetI16(IIsDiejia, row) == 1;
        DiejiaType = reader.GetI16(IDiejiaType, row);
        DiejiaFloor = reader.GetI16(IDiejiaFloor, row);
        BoxDanwei = (BoxDanweiEnum)reader.GetI16(IBoxDanwei, row);
    }

    /// <summary>
    /// Looks up all fourteen column positions by name on the loaded reader; SData_SkillBox calls it
    /// before constructing any row.
    /// </summary>
    internal static void FillFieldIndex(ITabReader reader)
    {
        ISkillBoxID = reader.ColumnName2Index("SkillBoxID");
        ISkillRangeID = reader.ColumnName2Index("SkillRangeID");
        ISkillArriveID = reader.ColumnName2Index("SkillArriveID");
        IStartSkillTriggerID = reader.ColumnName2Index("StartSkillTriggerID");
        IEndSkillTriggerID = reader.ColumnName2Index("EndSkillTriggerID");
        IDiaoyongAudioFx = reader.ColumnName2Index("DiaoyongAudioFx");
        IShengcunAudioFx = reader.ColumnName2Index("ShengcunAudioFx");
        ISiwangAudioFx = reader.ColumnName2Index("SiwangAudioFx");
        ITakeEffects = reader.ColumnName2Index("TakeEffects");
        IIsLvUp = reader.ColumnName2Index("IsLvUp");
        IIsDiejia = reader.ColumnName2Index("IsDiejia");
        IDiejiaType = reader.ColumnName2Index("DiejiaType");
        IDiejiaFloor = reader.ColumnName2Index("DiejiaFloor");
        IBoxDanwei = reader.ColumnName2Index("BoxDanwei");
    }

    /// <summary>
    /// Run once the SkillRange, SkillArrive, SkillTrigger, Skill and AudioFx tables are loaded.
    /// The range is always looked up; the other ids link only when above 0 and stay null otherwise.
    /// An unknown effect id throws (SData_Skill.GetEffect).
    /// </summary>
    public void BuildLinks()
    {
        SkillRange = MonoEX.Singleton<SData_SkillRange>.Single.Get(SkillRangeID);
        if (SkillArriveID > 0)
            SkillArriveObj = MonoEX.Singleton<SData_SkillArrive>.Single.Get(SkillArriveID);
        if (StartSkillTriggerID > 0)
            StartSkillTrigger = MonoEX.Singleton<SData_SkillTrigger>.Single.Get(StartSkillTriggerID);
        if (EndSkillTriggerID > 0)
            EndSkillTrigger = MonoEX.Singleton<SData_SkillTrigger>.Single.Get(EndSkillTriggerID);
        if (DiaoyongAudioFx > 0)
            DiaoyongAudioFxObj = MonoEX.Singleton<SData_AudioFx>.Single.Get(DiaoyongAudioFx);
        if (ShengcunAudioFx > 0)
            ShengcunAudioFxObj = MonoEX.Singleton<SData_AudioFx>.Single.Get(ShengcunAudioFx);
        if (SiwangAudioFx > 0)
            SiwangAudioFxObj = MonoEX.Singleton<SData_AudioFx>.Single.Get(SiwangAudioFx);
        // Gives one effect per id, in the same order; an empty id list gives an empty array.
        TakeEffectObjs = Array.ConvertAll(TakeEffects, id => MonoEX.Singleton<SData_Skill>.Single.GetEffect(id));
    }

    public StringBuilder conStr()
    {
        StringBuilder b = new StringBuilder();
        b.Append(SkillBoxID);
        b.Append(SkillRangeID);
        b.Append(SkillArriveID);
        b.Append(StartSkillTriggerID);
        b.Append(EndSkillTriggerID);
        b.Append(DiaoyongAudioFx);
        b.Append(ShengcunAudioFx);
        b.Append(SiwangAudioFx);
        // Effect ids are appended back to back, so {3, 7} adds "37"; enums such as IsLvUp are
        // written by name.
        Array.ForEach(TakeEffects, v => b.Append(v));
        b.Append(IsLvUp);
        b.Append(IsDiejia);
        b.Append(DiejiaType);
        b.Append(DiejiaFloor);
        b.Append(BoxDanwei);
        return b;
    }
}

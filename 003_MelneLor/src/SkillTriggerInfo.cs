/*
 * Reads trigger rows from an ITabReader in two steps. FillFieldIndex looks up each column's
 * position by name once and stores it in the static I* fields, which every instance shares. Each
 * constructor call then reads one row's cells through those positions into readonly fields.
 * FillFieldIndex must run on the reader before any row is built, because until then every index is
 * 0 and every field would read the first column. List cells go through IntArray, the level-scaled
 * end value comes from Float3rdTriggerEnd_Lv, and conStr lines all the values up into one string.
 */
using System;
using System.Text;

/// <summary>
/// One row of the SkillTrigger table: when a skill, box or effect starts and ends. Each condition
/// (TriggerStart, TriggerStart2, TriggerEnd) has a target rule (_2nd*), a side flag (IsSelf*) and
/// its values (*_3rd* and *_4rd*). A Bisha (special move) trigger picks its targets through the
/// Bisha* columns. Lists are '|'-separated ids; an empty cell gives an empty list.
/// </summary>
public class SkillTriggerInfo
{
    /// <summary>
    /// These are column positions in the table, one for each readonly field below. FillFieldIndex
    /// fills them, and every row shares them.
    /// </summary>
    internal static short IID;
    internal static short ITriggerType;
    internal static short ITriggerStart;
    internal static short I_2ndTriggerStart;
    internal static short IIsSelfStart;
    internal static short IInt_3rdTriggerStart;
    internal static short IFloat_3rdTriggerStart;
    internal static short IIntArray_3rdTriggerStart;
    internal static short IIntArray_4rdTriggerStart;
    internal static short IFloat_4rdTriggerStart;
    internal static short ITriggerStart2;
    internal static short I_2ndTriggerStart2;
    internal static short IIsSelfStart2;
    internal static short IInt_3rdTriggerStart2;
    internal static short IFloat_3rdTriggerStart2;
    internal static short IIntArray_3rdTriggerStart2;
    internal static short ITriggerEnd;
    internal static short I_2ndTriggerEnd;
    internal static short IIsSelfEnd;
    internal static short IInt_3rdTriggerEnd;
    internal static short IFloat_3rdTriggerEnd;
    internal static short IFloat_3rdTriggerEnd_Lv;
    internal static short ITriggerEndLv;
    internal static short IIntArray_3rdTriggerEnd;
    internal static short IIntArray_4rdTriggerEnd;
    internal static short IFloat_4rdTriggerEnd;
    internal static short IBishaTrigger;
    internal static short IBishaRangeTrigger;
    internal static short IInt_SubBishaTrigger;
    internal static short IFloat_SubBishaTrigger;
    internal static short IIntArray_SubBishaTrigger;

    /// <summary>
    /// Each readonly field is assigned once, in the constructor, from the row it was built from.
    /// </summary>
    public readonly int ID;
    public readonly TriggerTypeEnum TriggerType;
    public readonly ConditionTriggerEnum TriggerStart;
    public readonly RangeTriggerEnum _2ndTriggerStart;
    public readonly bool IsSelfStart;
    public readonly int Int_3rdTriggerStart;
    public readonly float Float_3rdTriggerStart;
    public readonly int[] IntArray_3rdTriggerStart;
    public readonly int[] IntArray_4rdTriggerStart;
    public readonly float Float_4rdTriggerStart;
    public readonly ConditionTriggerEnum TriggerStart2;
    public readonly RangeTriggerEnum _2ndTriggerStart2;
    public readonly bool IsSelfStart2;
    public readonly int Int_3rdTriggerStart2;
    public readonly float Float_3rdTriggerStart2;
    public readonly int[] IntArray_3rdTriggerStart2;
    public readonly ConditionTriggerEnum TriggerEnd;
    public readonly RangeTriggerEnum _2ndTriggerEnd;
    public readonly bool IsSelfEnd;
    public readonly int Int_3rdTriggerEnd;
    public readonly float Float_3rdTriggerEnd;
    /// <summary>
    /// What Float_3rdTriggerEnd grows by for each level above 1.
    /// </summary>
    public readonly float Float_3rdTriggerEnd_Lv;
    /// <summary>
    /// The level of the end trigger.
    /// </summary>
    public readonly int TriggerEndLv;
    public readonly int[] IntArray_3rdTriggerEnd;
    public readonly int[] IntArray_4rdTriggerEnd;
    public readonly float Float_4rdTriggerEnd;
    public readonly ObjectTriggerEnum BishaTrigger;
    public readonly RangeTriggerEnum BishaRangeTrigger;
    public readonly int Int_SubBishaTrigger;
    public readonly float Float_SubBishaTrigger;
    public readonly int[] IntArray_SubBishaTrigger;

    /// <summary>
    /// Reads each cell of the given row with the reader method that matches the column's type:
    /// GetI16 for enums and flags, GetI32 for whole numbers, GetF for floats and GetS for lists.
    /// Values keep the table's units, and nothing is scaled here, unlike the millisecond columns of
    /// TexiaoInfo.
    /// </summary>
    public SkillTriggerInfo(ITabReader reader, int row)
    {
        ID = reader.GetI32(IID, row);
        // The cast accepts any short, so a number with no named member in TriggerTypeEnum still
        // becomes a value of that type without error. The same holds for every enum column below.
        TriggerType = (TriggerTypeEnum)reader.GetI16(ITriggerType, row);
        TriggerStart = (ConditionTriggerEnum)reader.GetI16(ITriggerStart, row);
        _2ndTriggerStart = (RangeTriggerEnum)reader.GetI16(I_2ndTriggerStart, row);
        // True only when the cell holds exactly 1; 0, 2 or any other value reads as false.
        IsSelfStart = reader.GetI16(IIsSelfStart, row) == 1;
        Int_3rdTriggerStart = reader.GetI32(IInt_3rdTriggerStart, row);
        Float_3rdTriggerStart = reader.GetF(IFloat_3rdTriggerStart, row);
        // An empty cell gives a zero-length array, never null, so callers can loop over the list
        // without a null check.
        IntArray_3rdTriggerStart = IntArray(reader.GetS(IIntArray_3rdTriggerStart, row));
        IntArray_4rdTriggerStart = IntArray(reader.GetS(IIntArray_4rdTriggerStart, row));
        Float_4rdTriggerStart = reader.GetF(IFloat_4rdTriggerStart, row);
        TriggerStart2 = (ConditionTriggerEnum)reader.GetI16(ITriggerStart2, row);
        _2ndTriggerStart2 = (RangeTriggerEnum)reader.GetI16(I_2ndTriggerStart2, row);
        IsSelfStart2 = reader.GetI16(IIsSelfStart2, row) == 1;
        Int_3rdTriggerStart2 = reader.GetI32(IInt_3rdTriggerStart2, row);
        Float_3rdTriggerStart2 = reader.GetF(IFloat_3rdTriggerStart2, row);
        IntArray_3rdTriggerStart2 = IntArray(reader.GetS(IIntArray_3rdTriggerStart2, row));
        TriggerEnd = (ConditionTriggerEnum)reader.GetI16(ITriggerEnd, row);
        _2ndTriggerEnd = (RangeTriggerEnum)reader.GetI16(I_2ndTriggerEnd, row);
        IsSelfEnd = reader.GetI16(IIsSelfEnd, row) == 1;
        Int_3rdTriggerEnd = reader.GetI32(IInt_3rdTriggerEnd, row);
        Float_3rdTriggerEnd = reader.GetF(IFloat_3rdTriggerEnd, row);
        Float_3rdTriggerEnd_Lv = reader.GetF(IFloat_3rdTriggerEnd_Lv, row);
        TriggerEndLv = reader.GetI32(ITriggerEndLv, row);
        IntArray_3rdTriggerEnd = IntArray(reader.GetS(IIntArray_3rdTriggerEnd, row));
        IntArray_4rdTriggerEnd = IntArray(reader.GetS(IIntArray_4rdTriggerEnd, row));
        Float_4rdTriggerEnd = reader.GetF(IFloat_4rdTriggerEnd, row);
        // The Bisha target column is an ObjectTriggerEnum, not the ConditionTriggerEnum of the
        // start and end conditions. Its range uses the same RangeTriggerEnum as the others.
        BishaTrigger = (ObjectTriggerEnum)reader.GetI16(IBishaTrigger, row);
        BishaRangeTrigger = (RangeTriggerEnum)reader.GetI16(IBishaRangeTrigger, row);
        Int_SubBishaTrigger = reader.GetI32(IInt_SubBishaTrigger, row);
        Float_SubBishaTrigger = reader.GetF(IFloat_SubBishaTrigger, row);
        IntArray_SubBishaTrigger = IntArray(reader.GetS(IIntArray_SubBishaTrigger, row));
    }

    /// <summary>
    /// Splits a list cell on '|' and parses each piece with int.Parse: "101|205" gives {101, 205}
    /// and "7" gives {7}. A null or empty cell gives an empty array. A piece that is not a number,
    /// including the empty piece from "3||4" or from a trailing '|', makes int.Parse throw a
    /// FormatException, which leaves the constructor, so the row is not built.
    /// </summary>
    static int[] IntArray(string s)
    {
        return string.IsNullOrEmpty(s) ? new int[0] : Array.ConvertAll(s.Split('|'), int.Parse);
    }

    /// <summary>
    /// Looks each column up by its exact header name and stores the position in the matching static
    /// field. It has to run against the table's reader before any constructor call. Running it
    /// again with another reader replaces the positions for all later rows.
    /// </summary>
    internal static void FillFieldIndex(ITabReader reader)
    {
        IID = reader.ColumnName2Index("ID");
        ITriggerType = reader.ColumnName2Index("TriggerType");
        ITriggerStart = reader.ColumnName2Index("TriggerStart");
        I_2ndTriggerStart = reader.ColumnName2Index("_2ndTriggerStart");
        IIsSelfStart = reader.ColumnName2Index("IsSelfStart");
        IInt_3rdTriggerStart = reader.ColumnName2Index("Int_3rdTriggerStart");
        IFloat_3rdTriggerStart = reader.ColumnName2Index("Float_3rdTriggerStart");
        IIntArray_3rdTriggerStart = reader.ColumnName2Index("IntArray_3rdTriggerStart");
        IIntArray_4rdTriggerStart = reader.ColumnName2Index("IntArray_4rdTriggerStart");
        IFloat_4rdTriggerStart = reader.ColumnName2Index("Float_4rdTriggerStart");
        ITriggerStart2 = reader.ColumnName2Index("TriggerStart2");
        I_2ndTriggerStart2 = reader.ColumnName2Index("_2ndTriggerStart2");
        IIsSelfStart2 = reader.ColumnName2Index("IsSelfStart2");
        IInt_3rdTriggerStart2 = reader.ColumnName2Index("Int_3rdTriggerStart2");
        IFloat_3rdTriggerStart2 = reader.ColumnName2Index("Float_3rdTriggerStart2");
        IIntArray_3rdTriggerStart2 = reader.ColumnName2Index("IntArray_3rdTriggerStart2");
        ITriggerEnd = reader.ColumnName2Index("TriggerEnd");
        I_2ndTriggerEnd = reader.ColumnName2Index("_2ndTriggerEnd");
        IIsSelfEnd = reader.ColumnName2Index("IsSelfEnd");
        IInt_3rdTriggerEnd = reader.ColumnName2Index("Int_3rdTriggerEnd");
        IFloat_3rdTriggerEnd = reader.ColumnName2Index("Float_3rdTriggerEnd");
        IFloat_3rdTriggerEnd_Lv = reader.ColumnName2Index("Float_3rdTriggerEnd_Lv");
        ITriggerEndLv = reader.ColumnName2Index("TriggerEndLv");
        IIntArray_3rdTriggerEnd = reader.ColumnName2Index("IntArray_3rdTriggerEnd");
        IIntArray_4rdTriggerEnd = reader.ColumnName2Index("IntArray_4rdTriggerEnd");
        IFloat_4rdTriggerEnd = reader.ColumnName2Index("Float_4rdTriggerEnd");
        IBishaTrigger = reader.ColumnName2Index("BishaTrigger");
        IBishaRangeTrigger = reader.ColumnName2Index("BishaRangeTrigger");
        IInt_SubBishaTrigger = reader.ColumnName2Index("Int_SubBishaTrigger");
        IFloat_SubBishaTrigger = reader.ColumnName2Index("Float_SubBishaTrigger");
        IIntArray_SubBishaTrigger = reader.ColumnName2Index("IntArray_SubBishaTrigger");
    }

    /// <summary>
    /// The end value at a skill level: level 1 gives Float_3rdTriggerEnd.
    /// </summary>
    public float Float3rdTriggerEnd_Lv(int lv)
    {
        // Adds one step of Float_3rdTriggerEnd_Lv for each level above 1: with base 2.0, step 0.5
        // and lv 3 the result is 2.0 + 0.5 × 2 = 3.0. A level of 0 or below subtracts steps, so lv
        // 0 gives 1.5 in that example.
        return Float_3rdTriggerEnd + Float_3rdTriggerEnd_Lv * (lv - 1);
    }

    /// <summary>
    /// Appends every field in declaration order with no separator between them. Enums appear by
    /// member name, flags as True or False, floats in the current culture's format, and each list's
    /// numbers one after another; an empty list adds nothing.
    /// </summary>
    public StringBuilder conStr()
    {
        StringBuilder b = new StringBuilder();
        b.Append(ID);
        b.Append(TriggerType);
        b.Append(TriggerStart);
        b.Append(_2ndTriggerStart);
        b.Append(IsSelfStart);
        b.Append(Int_3rdTriggerStart);
        b.Append(Float_3rdTriggerStart);
        // Array.ForEach runs the lambda on each element in order. The arrays are never null here
        // because IntArray always returns an array.
        Array.ForEach(IntArray_3rdTriggerStart, v => b.Append(v));
        Array.ForEach(IntArray_4rdTriggerStart, v => b.Append(v));
        b.Append(Float_4rdTriggerStart);
        b.Append(TriggerStart2);
        b.Append(_2ndTriggerStart2);
        b.Append(IsSelfStart2);
        b.Append(Int_3rdTriggerStart2);
        b.Append(Float_3rdTriggerStart2);
        Array.ForEach(IntArray_3rdTriggerStart2, v => b.Append(v));
        b.Append(TriggerEnd);
        b.Append(_2ndTriggerEnd);
        b.Append(IsSelfEnd);
        b.Append(Int_3rdTriggerEnd);
        b.Append(Float_3rdTriggerEnd);
        b.Append(Float_3rdTriggerEnd_Lv);
        b.Append(TriggerEndLv);
        Array.ForEach(IntArray_3rdTriggerEnd, v => b.Append(v));
        Array.ForEach(IntArray_4rdTriggerEnd, v => b.Append(v));
        b.Append(Float_4rdTriggerEnd);
        b.Append(BishaTrigger);
        b.Append(BishaRangeTrigger);
        b.Append(Int_SubBishaTrigger);
        b.Append(Float_SubBishaTrigger);
        Array.ForEach(IntArray_SubBishaTrigger, v => b.Append(v));
        return b;
    }
}

/*
 * Each row is built in two steps. FillFieldIndex stores the column index of every field in static
 * fields, then the constructor reads one row through those indices and converts it. BuildLinks
 * later resolves the audio id to its AudioFx row, and conStr writes every table value out as text.
 */
using System.Text;

/// <summary>
/// One row of the SkillArrive table: how a skill box or effect reaches its target (at once, flying,
/// or after an angle-dependent time). Times are milliseconds in the table.
/// </summary>
public class SkillArriveInfo
{
    public enum ArriveTypeEnum : int
    {
        None = 0,
        Fly = 1,
        Angle = 2,
    }

    /// <summary>
    /// Shared by every instance and set only by FillFieldIndex. Until it runs they are all 0, so
    /// every field would be read from the first column.
    /// </summary>
    internal static short IID;
    internal static short IArriveType;
    internal static short IFeichuYanchi;
    internal static short IArriveTime;
    internal static short IFlySpeed;
    internal static short IFlyArc;
    internal static short IFlyXianshiMinTime;
    internal static short IGensui;
    internal static short IPiaoxue;
    internal static short IFeixingwuAudioFx;
    public readonly int ID;
    public readonly ArriveTypeEnum ArriveType;
    public readonly float FeichuYanchi;
    public readonly float ArriveTime;
    public readonly float FlySpeed;
    public readonly float FlyArc;
    public readonly float FlyXianshiMinTime;
    public readonly bool Gensui;
    public readonly bool Piaoxue;
    public readonly int FeixingwuAudioFx;
    /// <summary>
    /// Stays null until BuildLinks runs, and stays null when the id is 0 or less.
    /// </summary>
    public AudioFxInfo FeixingwuAudioFxObj;

    public SkillArriveInfo(ITabReader reader, int row)
    {
        ID = reader.GetI32(IID, row);
        ArriveType = (ArriveTypeEnum)reader.GetI16(IArriveType, row);
        // Milliseconds become seconds: 1500 in the table gives 1.5.
        FeichuYanchi = reader.GetI32(IFeichuYanchi, row) / 1000f;
        ArriveTime = reader.GetI32(IArriveTime, row) / 1000f;
        FlySpeed = reader.GetF(IFlySpeed, row);
        FlyArc = reader.GetF(IFlyArc, row);
        FlyXianshiMinTime = reader.GetI32(IFlyXianshiMinTime, row) / 1000f;
        // True only for a value of exactly 1; 0, 2 or any other value gives false.
        Gensui = reader.GetI16(IGensui, row) == 1;
        Piaoxue = reader.GetI16(IPiaoxue, row) == 1;
        FeixingwuAudioFx = reader.GetI32(IFeixingwuAudioFx, row);
    }

    internal static void FillFieldIndex(ITabReader reader)
    {
        IID = reader.ColumnName2Index("ID");
        IArriveType = reader.ColumnName2Index("ArriveType");
        IFeichuYanchi = reader.ColumnName2Index("FeichuYanchi");
        IArriveTime = reader.ColumnName2Index("ArriveTime");
        IFlySpeed = reader.ColumnName2Index("FlySpeed");
        IFlyArc = reader.ColumnName2Index("FlyArc");
        IFlyXianshiMinTime = reader.ColumnName2Index("FlyXianshiMinTime");
        IGensui = reader.ColumnName2Index("Gensui");
        IPiaoxue = reader.ColumnName2Index("Piaoxue");
        IFeixingwuAudioFx = reader.ColumnName2Index("FeixingwuAudioFx");
    }

    /// <summary>
    /// Run once the AudioFx table is loaded; an id of 0 or less links nothing.
    /// </summary>
    public void BuildLinks()
    {
        if (FeixingwuAudioFx > 0)
        {
            FeixingwuAudioFxObj = MonoEX.Singleton<SData_AudioFx>.Single.Get(FeixingwuAudioFx);
        }
    }

    public StringBuilder conStr()
    {
        StringBuilder b = new StringBuilder();
        // Values are appended in field order without separators; ArriveType is written by its enum
        // name, for example Fly, and the times are written in seconds.
        b.Append(ID);
        b.Append(ArriveType);
        b.Append(FeichuYanchi);
        b.Append(ArriveTime);
        b.Append(FlySpeed);
        b.Append(FlyArc);
        b.Append(FlyXianshiMinTime);
        b.Append(Gensui);
        b.Append(Piaoxue);
        b.Append(FeixingwuAudioFx);
        return b;
    }
}

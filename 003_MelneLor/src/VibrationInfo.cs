/*
 * Reads camera-shake rows. FillFieldIndex fills the static column positions that every row shares
 * and must be called before any constructor, which converts the times to seconds. conStr joins the
 * fields with no separators.
 */
using System.Text;

/// <summary>
/// One row of the Vibration table: a camera shake. Vibration names the ShakeCurve (by its tag) that
/// ShakeManage plays; times are milliseconds in the table.
/// </summary>
public class VibrationInfo
{
    internal static short IID;
    internal static short IVibration;
    internal static short IAnimMode;
    internal static short IStartTime;
    internal static short ILiveTime;
    public readonly int ID;
    public readonly string Vibration;
    public readonly VibrationAnimMode AnimMode;
    public readonly float StartTime;
    public readonly float LiveTime;

    public VibrationInfo(ITabReader reader, int row)
    {
        ID = reader.GetI32(IID, row);
        // The curve tag is kept as the raw cell text, with no splitting or trimming.
        Vibration = reader.GetS(IVibration, row);
        AnimMode = (VibrationAnimMode)reader.GetI16(IAnimMode, row);
        // Dividing by 1000f gives float seconds: a StartTime of 300 becomes 0.3 and a LiveTime of
        // 2500 becomes 2.5.
        StartTime = reader.GetI32(IStartTime, row) / 1000f;
        LiveTime = reader.GetI32(ILiveTime, row) / 1000f;
    }

    internal static void FillFieldIndex(ITabReader reader)
    {
        IID = reader.ColumnName2Index("ID");
        IVibration = reader.ColumnName2Index("Vibration");
        IAnimMode = reader.ColumnName2Index("AnimMode");
        IStartTime = reader.ColumnName2Index("StartTime");
        ILiveTime = reader.ColumnName2Index("LiveTime");
    }

    public StringBuilder conStr()
    {
        StringBuilder b = new StringBuilder();
        b.Append(ID);
        b.Append(Vibration);
        b.Append(AnimMode);
        b.Append(StartTime);
        b.Append(LiveTime);
        return b;
    }
}

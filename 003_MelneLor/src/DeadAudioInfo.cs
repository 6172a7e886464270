/*
 * Holds one row of death-broadcast table data. The column indexes are shared statics, filled once
 * by FillFieldIndex. Each instance's fields are then read from one row by the constructor.
 */
using System;
using System.Text;


/// <summary>
/// 死亡广播配表数据类
/// </summary>
public class DeadAudioInfo
{
    #region fields

	/// <summary>
	/// Column numbers found by FillFieldIndex. They stay 0 until it runs, and they hold -1 when a
	/// column name is not found.
	/// </summary>
	internal static short IID;
	internal static short IStartTime;
	internal static short IEndTime;
	internal static short IMaxPlay;
	internal static short IMinTimePlay;
	internal static short IMaxTimePlay;
	internal static short IYanchiTime;
	internal static short IPlayMod;

	public readonly Int32 ID;
	public readonly float StartTime;
	public readonly float EndTime;
	public readonly Int16 MaxPlay;
	public readonly float MinTimePlay;
	public readonly float MaxTimePlay;
	public readonly float YanchiTime;
	public readonly DeadAudioPlayMod PlayMod;

    #endregion

    #region public methods

    /// <summary>
    /// FillFieldIndex must have run on a reader with the same layout, because every column read
    /// here uses the static indexes.
    /// </summary>
    public DeadAudioInfo(ITabReader reader,int row)
    {
		ID	= reader.GetI32(IID,row);
		// Times are stored as Int16 milliseconds and converted to seconds, so 1500 becomes 1.5f
		// and the largest value that fits is 32.767 s.
		StartTime	= reader.GetI16(IStartTime,row)/1000.0f;
		EndTime	= reader.GetI16(IEndTime,row)/1000.0f;
		MaxPlay	= reader.GetI16(IMaxPlay,row);
		MinTimePlay	= reader.GetI16(IMinTimePlay,row)/1000.0f;
		MaxTimePlay	= reader.GetI16(IMaxTimePlay,row)/1000.0f;
		YanchiTime	= reader.GetI16(IYanchiTime,row)/1000.0f;
		// The stored integer is cast directly, with no check that it is a defined DeadAudioPlayMod
		// value.
		PlayMod	= (DeadAudioPlayMod)reader.GetI16(IPlayMod,row);
    }

	internal static void FillFieldIndex(ITabReader reader)
	{
		IID = reader.ColumnName2Index("ID");
		IStartTime = reader.ColumnName2Index("StartTime");
		IEndTime = reader.ColumnName2Index("EndTime");
		IMaxPlay = reader.ColumnName2Index("MaxPlay");
		IMinTimePlay = reader.ColumnName2Index("MinTimePlay");
		IMaxTimePlay = reader.ColumnName2Index("MaxTimePlay");
		IYanchiTime = reader.ColumnName2Index("YanchiTime");
		IPlayMod = reader.ColumnName2Index("PlayMod");
	}

	/// <summary>
	/// Appends the eight column indexes and then the eight field values with no separators, so
	/// values running together cannot be split back apart.
	/// </summary>
	public StringBuilder conStr()
    {
        StringBuilder sb = new StringBuilder();
        sb.Append(IID);
        sb.Append(IStartTime);
        sb.Append(IEndTime);
        sb.Append(IMaxPlay);
        sb.Append(IMinTimePlay);
        sb.Append(IMaxTimePlay);
        sb.Append(IYanchiTime);
        sb.Append(IPlayMod);
        sb.Append(ID);
        sb.Append(StartTime);
        sb.Append(EndTime);
        sb.Append(MaxPlay);
        sb.Append(MinTimePlay);
        sb.Append(MaxTimePlay);
        sb.Append(YanchiTime);
        sb.Append(PlayMod);
        return sb;
    }

    #endregion

}

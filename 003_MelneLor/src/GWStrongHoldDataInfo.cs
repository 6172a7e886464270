/*
 * Holds one row of stronghold configuration read from a tabular source. FillFieldIndex resolves
 * each column name to an index once and stores it in a static field shared by every instance. The
 * constructor then uses those indices to read one row, converting small integers into enums, flags
 * and floats. FillFieldIndex must run first: until it does, every index is zero, so each field
 * would read column zero.
 */
using System.Text;

public class GWStrongHoldDataInfo
{
	public readonly short ID;

	public readonly string Name;

	public readonly EOccupyLock OccupyType;

	public readonly EOccupyState OccupyDefualt;

	public readonly bool IsView;

	public readonly GWViewType ViewType;

	public readonly short ViewRange;

	public readonly bool IsSpeedUp;

	public readonly GWSpeedUpType SpeedUpType;

	public readonly short SpeedUpNum;

	public readonly short SpeedUpRange;

	public readonly string ObjectName;

	public readonly float PosX;

	public readonly float PosZ;

	public readonly float StrongholdRange;

	public readonly GWFortType FortType;

	/// <summary>
	/// Each static index is shared by all rows and is overwritten whenever FillFieldIndex runs
	/// against a new reader.
	/// </summary>
	internal static short IID;

	internal static short IName;

	internal static short IOccupyType;

	internal static short IOccupyDefualt;

	internal static short IIsView;

	internal static short IViewType;

	internal static short IViewRange;

	internal static short IIsSpeedUp;

	internal static short ISpeedUpType;

	internal static short ISpeedUpNum;

	internal static short ISpeedUpRange;

	internal static short IObjectName;

	internal static short IPosX;

	internal static short IPosZ;

	internal static short IStrongholdRange;

	internal static short IFortType;

	internal GWStrongHoldDataInfo(ITabReader reader, int row)
	{
		this.ID = reader.GetI16(GWStrongHoldDataInfo.IID, row);
		this.Name = reader.GetS(GWStrongHoldDataInfo.IName, row);
		this.OccupyType = (EOccupyLock)reader.GetI16(GWStrongHoldDataInfo.IOccupyType, row);
		this.OccupyDefualt = (EOccupyState)reader.GetI16(GWStrongHoldDataInfo.IOccupyDefualt, row);
		// Only a cell equal to exactly 1 sets the flag, so 0, 2 or -1 all give false.
		this.IsView = (reader.GetI16(GWStrongHoldDataInfo.IIsView, row) == 1);
		this.ViewType = (GWViewType)reader.GetI16(GWStrongHoldDataInfo.IViewType, row);
		this.ViewRange = reader.GetI16(GWStrongHoldDataInfo.IViewRange, row);
		this.IsSpeedUp = (reader.GetI16(GWStrongHoldDataInfo.IIsSpeedUp, row) == 1);
		this.SpeedUpType = (GWSpeedUpType)reader.GetI16(GWStrongHoldDataInfo.ISpeedUpType, row);
		this.SpeedUpNum = reader.GetI16(GWStrongHoldDataInfo.ISpeedUpNum, row);
		this.SpeedUpRange = reader.GetI16(GWStrongHoldDataInfo.ISpeedUpRange, row);
		this.ObjectName = reader.GetS(GWStrongHoldDataInfo.IObjectName, row);
		// Both coordinates are read as 16-bit integers before widening to float, so positions are
		// whole numbers between -32768 and 32767.
		this.PosX = (float)reader.GetI16(GWStrongHoldDataInfo.IPosX, row);
		this.PosZ = (float)reader.GetI16(GWStrongHoldDataInfo.IPosZ, row);
		// Unlike the other numeric columns, this one is read as a 32-bit integer, so it can exceed
		// the 16-bit range.
		this.StrongholdRange = (float)reader.GetI32(GWStrongHoldDataInfo.IStrongholdRange, row);
		this.FortType = (GWFortType)reader.GetI16(GWStrongHoldDataInfo.IFortType, row);
	}

	/// <summary>
	/// Resolves all sixteen column names through the reader; the constructor depends on these
	/// indices matching the reader it later receives.
	/// </summary>
	internal static void FillFieldIndex(ITabReader reader)
	{
		GWStrongHoldDataInfo.IID = reader.ColumnName2Index("ID");
		GWStrongHoldDataInfo.IName = reader.ColumnName2Index("Name");
		GWStrongHoldDataInfo.IOccupyType = reader.ColumnName2Index("OccupyType");
		GWStrongHoldDataInfo.IOccupyDefualt = reader.ColumnName2Index("OccupyDefualt");
		GWStrongHoldDataInfo.IIsView = reader.ColumnName2Index("IsView");
		GWStrongHoldDataInfo.IViewType = reader.ColumnName2Index("ViewType");
		GWStrongHoldDataInfo.IViewRange = reader.ColumnName2Index("ViewRange");
		GWStrongHoldDataInfo.IIsSpeedUp = reader.ColumnName2Index("IsSpeedUp");
		GWStrongHoldDataInfo.ISpeedUpType = reader.ColumnName2Index("SpeedUpType");
		GWStrongHoldDataInfo.ISpeedUpNum = reader.ColumnName2Index("SpeedUpNum");
		GWStrongHoldDataInfo.ISpeedUpRange = reader.ColumnName2Index("SpeedUpRange");
		GWStrongHoldDataInfo.IObjectName = reader.ColumnName2Index("ObjectName");
		GWStrongHoldDataInfo.IPosX = reader.ColumnName2Index("PosX");
		GWStrongHoldDataInfo.IPosZ = reader.ColumnName2Index("PosZ");
		GWStrongHoldDataInfo.IStrongholdRange = reader.ColumnName2Index("StrongholdRange");
		GWStrongHoldDataInfo.IFortType = reader.ColumnName2Index("FortType");
	}

	/// <summary>
	/// Appends the sixteen static column indices, not this row's values, with no separator. For
	/// example, indices 0 through 15 produce "0123456789101112131415", so adjacent numbers cannot
	/// be told apart in the output.
	/// </summary>
	public StringBuilder conStr()
	{
		StringBuilder stringBuilder = new StringBuilder();
		stringBuilder.Append(GWStrongHoldDataInfo.IID);
		stringBuilder.Append(GWStrongHoldDataInfo.IName);
		stringBuilder.Append(GWStrongHoldDataInfo.IOccupyType);
		stringBuilder.Append(GWStrongHoldDataInfo.IOccupyDefualt);
		stringBuilder.Append(GWStrongHoldDataInfo.IIsView);
		stringBuilder.Append(GWStrongHoldDataInfo.IViewType);
		stringBuilder.Append(GWStrongHoldDataInfo.IViewRange);
		stringBuilder.Append(GWStrongHoldDataInfo.IIsSpeedUp);
		stringBuilder.Append(GWStrongHoldDataInfo.ISpeedUpType);
		stringBuilder.Append(GWStrongHoldDataInfo.ISpeedUpNum);
		stringBuilder.Append(GWStrongHoldDataInfo.ISpeedUpRange);
		stringBuilder.Append(GWStrongHoldDataInfo.IObjectName);
		stringBuilder.Append(GWStrongHoldDataInfo.IPosX);
		stringBuilder.Append(GWStrongHoldDataInfo.IPosZ);
		stringBuilder.Append(GWStrongHoldDataInfo.IStrongholdRange);
		stringBuilder.Append(GWStrongHoldDataInfo.IFortType);
		return stringBuilder;
	}
}

/// <summary>
/// Holds one row of per-action display settings, namely an id, a text prefix, an action id, a
/// horizontal offset, a vertical offset and a scale. The values are read through static column
/// indexes that FillFieldIndex must fill before any row is built.
/// </summary>
public class AvatarActInfo
{
	internal static short IID;
	internal static short IActMB;
	internal static short IActID;
	internal static short IScale;
	internal static short IUpDown;
	internal static short ILeftRight;

	public readonly string ActMB; 
	public readonly short ID;
	public readonly short ActID;
	public readonly float LeftRight;
	public readonly float UpDown;
	public readonly float Scale;

	public AvatarActInfo (ITabReader reader, int row)
	{
		ID = reader.GetI16 (IID, row);
        ActMB = reader.GetS(IActMB, row);//模型图标前缀
		ActID = reader.GetI16(IActID, row);//动作ID
        // These three cells are read as floats with no scaling, unlike the divided integer cells
        // in AudioInfo.
        LeftRight = reader.GetF(ILeftRight, row);//左右
        UpDown = reader.GetF(IUpDown, row);//上下
        Scale = reader.GetF(IScale, row);//缩放
	}

	internal static void FillFieldIndex (ITabReader reader)
	{
        IID = reader.ColumnName2Index("ID");
        IActMB = reader.ColumnName2Index("ActMB");
        IActID = reader.ColumnName2Index("ActID");
        IScale = reader.ColumnName2Index("Scale");
        IUpDown = reader.ColumnName2Index("UpDown");
        ILeftRight = reader.ColumnName2Index("LeftRight");

	}
	/// <summary>
	/// The result is the column indexes followed by the field values, appended with no separators.
	/// </summary>
	public System.Text.StringBuilder conStr() {
		System.Text.StringBuilder b = new System.Text.StringBuilder ();
		b.Append (IID);
		b.Append (IActMB);
		b.Append (IActID);
		b.Append (IScale);
		b.Append (IUpDown);
		b.Append (ILeftRight);
		b.Append (ActMB);
		b.Append (ID);
		b.Append (ActID);
        b.Append (LeftRight);
        b.Append(UpDown);
        b.Append(Scale);
 
		return b;
	}

}

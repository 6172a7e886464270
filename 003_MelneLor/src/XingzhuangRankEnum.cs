/// <summary>
/// The first index of a range shape in RangeXingzhuangInfo.Shapes: the shape over several rows or
/// over a single row.
/// </summary>
public enum XingzhuangRankEnum : byte
{
	MultiRow = 0,
	DanHang = 1,
}

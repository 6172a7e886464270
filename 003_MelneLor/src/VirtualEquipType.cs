/// <summary>
/// Negative values from -1 to -8; no member is zero or positive.
/// </summary>
internal enum VirtualEquipType : int
{
	PingJie = -1,
	QiangHua = -2,
	Jiban = -3,
	Dianxing = -4,
	Base = -5,
	Stage = -6,
	MaJiu = -7,
	SuiPianQiangHua = -8,
}

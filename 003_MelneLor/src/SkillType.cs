/// <summary>
/// Implicit values run from General 1 to ShoudongDefault 4; no member has 5, and JiaQiang follows
/// BeiDongChiXu as 7.
/// </summary>
public enum SkillType: int
{
	None = 0,
	General,
	Unique,
	Texing,
	ShoudongDefault,
    BeiDongChiXu = 6,//被动连续
    JiaQiang,//加强
    ShoudongUserRange = 8,
    Shoudong360 = 9
}

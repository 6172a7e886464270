/// <summary>
/// A hero's faction (HeroDataInfo.HeroZhenying, the HeroZhenying column).
/// </summary>
public enum HeroZhenyingEnum : int
{
	Wei = 1,
	Shu,
	Wu,
	Qunxiong
}

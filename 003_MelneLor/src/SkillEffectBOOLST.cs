/// <summary>
/// Each Mianyi_ entry sits 40 above the state it counters, for example Yun 4 and Mianyi_Yun 44;
/// numbering gaps exist throughout.
/// </summary>
public enum SkillEffectBOOLST : int
{
	None = 0,
	Shuaxin = 1,
	Fengji = 2,
	Dingshen = 3,
	Yun = 4,
	Zhongdu = 5,
	Bianxing = 6,
	Jiaoxie = 7,
	WujiangFendan = 8,
	DaduanShoudong = 9,
	Xixue = 10,
	HeroWudi = 11,
	ArmyWudi = 12,
	Fantan = 13,
	Meihuo = 14,
	ShanghaiJilei = 15,
	ZhiliaoLeiji = 16,
	Taopao = 18,
	/// <summary>
	/// Limits on whom a hero / an army may target (their effect's 2nd Zhuangtai is the range
	/// trigger that is refused). Their table numbers are not known; these are free ones.
	/// </summary>
	HeroTargetLimit = 20,
	ArmyTargetLimit = 21,
	Mianyi_Fengji = 42,
	Mianyi_Dingshen = 43,
	Mianyi_Yun = 44,
	Mianyi_Zhongdu = 45,
	Mianyi_Bianxing = 46,
	Mianyi_Jiaoxie = 47,
	Mianyi_Meihuo = 54,
	Mianyi_Taopao = 58,
	Mianyi_All = 70,
	CDEditor = 71,
	AddBisha = 72,
	Fubing = 74,
	Qixi = 75,
	/// <summary>
	/// MAX is 76, one past the highest member, and can serve as an array bound.
	/// </summary>
	MAX = 76,
}

/// <summary>
/// Skill value kinds: node1 is 0 and none is -1, then 1 to 14, followed by 21 to 24 after a gap.
/// </summary>
public enum SkillDVType : int
{
	node1 = 0,
	none = -1,
	hpmap = 1,
	currhp = 2,
	wugong = 3,
	wufang = 4,
	fyl = 5,
	nu = 6,
	bsjgl = 7,
	speed = 8,
	nengliang = 9,
	fagong = 10,
	fafang = 11,
	hphuifu = 12,
	nenglianghuifu = 13,
	CurrHpWithOutMaxHP = 14,
	tipo = 21,
	wuli = 22,
	zhili = 23,
	tongshuai = 24,
}

/// <summary>
/// The stat an equipment attribute raises, by the number in the equipment tables (EquipShuxingKu's
/// Type columns, EquipData's Dingzhi types); Skill marks a rolled skill.
/// </summary>
public enum EquipAttrType : int
{
	None = 0,
	HP,
	Wugong,
	Wufang,
	Nu,
	Fagong,
	Fafang,
	Speed,
	HPHuifu,
	CurrHPHuifu,
	PW,
	PWHuifu,
	Tipo,
	Wuli,
	Zhili,
	Tongshuai,
	Skill,
}

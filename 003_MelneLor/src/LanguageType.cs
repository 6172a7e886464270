/// <summary>
/// Language codes with implicit values from ZH_CN = 0 to VN = 3, so reordering the members changes
/// their numbers.
/// </summary>
public enum LanguageType : int
{
	ZH_CN,
	ZH_TW,
	EN_US,
	VN
}

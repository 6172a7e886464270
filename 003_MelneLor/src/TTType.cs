/// <summary>
/// Three kinds: TT_NEI 0, TT_WAI 1 and TT_DD 2.
/// </summary>
public enum TTType : int
{
	TT_NEI = 0,
	TT_WAI = 1,
	TT_DD = 2,
}

/// <summary>
/// Pack kinds: Res is 0, Script is 1 and DLL is 2.
/// </summary>
public enum PackType : int
{
	Res = 0,
	Script = 1,
	DLL = 2,
}

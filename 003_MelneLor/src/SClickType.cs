/// <summary>
/// Click types; ST_Click (0) is the only value.
/// </summary>
public enum SClickType : int
{
	ST_Click = 0,
}

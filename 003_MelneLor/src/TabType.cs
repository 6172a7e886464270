/// <summary>
/// Table formats: BSV is 0 and CSV is 1.
/// </summary>
public enum TabType: int
{
	BSV,
	CSV
}

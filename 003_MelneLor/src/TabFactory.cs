/// <summary>
/// Creates an ITabReader for a given TabType, either BSV or CSV.
/// </summary>
public interface TabFactory
{
	ITabReader CreateTab(TabType type);
}

/// <summary>
/// The TabFactory that Module_U3DEX gives TabReaderManage: a reader over the packets' TextAssets
/// for each table format.
/// </summary>
public class U3dTabFactory : TabFactory
{
	public ITabReader CreateTab(TabType type)
	{
		if (type == TabType.CSV)
		{
			return new CSVTabReader();
		}
		return new BTabReader();
	}
}

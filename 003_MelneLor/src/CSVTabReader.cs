/// <summary>
/// ITabReader of the comma-separated tables (TabType.CSV): the packet's TextAsset read through
/// CSVDoc and CSVReader. Columns are 1-based as CSVReader numbers them, rows 0-based.
/// </summary>
public class CSVTabReader : ITabReader
{
	private CSVReader m_reader;

	public bool Load(string packName, string tabName)
	{
		Packet packet = Packet.GetPacket(packName);
		if (packet == null || !packet.Ready)
		{
			return false;
		}
		string text = packet.LoadString(tabName);
		if (text == null)
		{
			return false;
		}
		m_reader = new CSVReader(new CSVDoc(text));
		return true;
	}

	public int GetI32(short column, int row)
	{
		return m_reader.GetI32(column, row);
	}

	public short GetI16(short column, int row)
	{
		return m_reader.GetI16(column, row);
	}

	public float GetF(short column, int row)
	{
		return m_reader.GetF(column, row);
	}

	public string GetS(short column, int row)
	{
		return m_reader.GetS(column, row);
	}

	public int GetRowCount()
	{
		return m_reader.RowCount;
	}

	public short ColumnName2Index(string columnName)
	{
		return m_reader.ColumnName2Index(columnName);
	}

	public short GetColumnCount()
	{
		return (short)m_reader.ColumnCount;
	}

	public void Dispose()
	{
		m_reader = null;
	}
}

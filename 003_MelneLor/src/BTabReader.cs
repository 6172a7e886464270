using System;
using System.Collections.Generic;
using System.Globalization;

/// <summary>
/// ITabReader of the "bsv" tables (TabType.BSV). A table is a TextAsset of its packet holding
/// tab-separated text: the first row names the columns, each later non-blank row is one table row.
/// A header may carry a type prefix (see BTabValueType); the column is then parsed once at Load,
/// else it keeps the text and each Get parses it. An empty cell reads as 0 (or an empty string).
/// </summary>
public class BTabReader : ITabReader
{
	private List<IBTabColumn> m_columns = new List<IBTabColumn>();
	private int m_rowCount = 0;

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

		string[] lines = text.Split('\n');
		string[] head = null;
		List<string[]> rows = new List<string[]>();
		foreach (string line in lines)
		{
			string l = line.TrimEnd('\r');
			if (l.Length == 0) continue;
			if (head == null) head = l.Split('\t');
			else rows.Add(l.Split('\t'));
		}
		if (head == null)
		{
			return false;
		}

		m_columns.Clear();
		m_rowCount = rows.Count;
		for (int c = 0; c < head.Length; c++)
		{
			string name = head[c].Trim();
			BTabValueType type = BTabValueType.S;
			int pos = name.IndexOf('$');
			if (pos > 0)
			{
				type = (BTabValueType)Enum.Parse(typeof(BTabValueType), name.Substring(0, pos));
				name = name.Substring(pos + 1);
			}
			switch (type)
			{
				case BTabValueType.I32: m_columns.Add(Fill(new BTabColumn<int>(name, type), rows, c, ToI32)); break;
				case BTabValueType.I16: m_columns.Add(Fill(new BTabColumn<short>(name, type), rows, c, s => (short)ToI32(s))); break;
				case BTabValueType.F: m_columns.Add(Fill(new BTabColumn<float>(name, type), rows, c, ToF)); break;
				default: m_columns.Add(Fill(new BTabColumn<string>(name, type), rows, c, s => s)); break;
			}
		}
		return true;
	}

	private static BTabColumn<T> Fill<T>(BTabColumn<T> column, List<string[]> rows, int c, Func<string, T> parse)
	{
		foreach (string[] cells in rows)
		{
			column.AddRow(parse(c < cells.Length ? cells[c] : string.Empty));
		}
		return column;
	}

	private static int ToI32(string s)
	{
		return s.Length == 0 ? 0 : int.Parse(s, CultureInfo.InvariantCulture);
	}

	private static float ToF(string s)
	{
		return s.Length == 0 ? 0f : float.Parse(s, CultureInfo.InvariantCulture);
	}

	public int GetI32(short column, int row)
	{
		IBTabColumn c = m_columns[column];
		switch (c.GetValueType())
		{
			case BTabValueType.I32: return ((BTabColumn<int>)c).GetRow(row);
			case BTabValueType.I16: return ((BTabColumn<short>)c).GetRow(row);
			case BTabValueType.F: return (int)((BTabColumn<float>)c).GetRow(row);
			default: return ToI32(((BTabColumn<string>)c).GetRow(row));
		}
	}

	public short GetI16(short column, int row)
	{
		return (short)GetI32(column, row);
	}

	public float GetF(short column, int row)
	{
		IBTabColumn c = m_columns[column];
		switch (c.GetValueType())
		{
			case BTabValueType.F: return ((BTabColumn<float>)c).GetRow(row);
			case BTabValueType.S: return ToF(((BTabColumn<string>)c).GetRow(row));
			default: return GetI32(column, row);
		}
	}

	public string GetS(short column, int row)
	{
		IBTabColumn c = m_columns[column];
		switch (c.GetValueType())
		{
			case BTabValueType.S: return ((BTabColumn<string>)c).GetRow(row);
			case BTabValueType.F: return ((BTabColumn<float>)c).GetRow(row).ToString(CultureInfo.InvariantCulture);
			default: return GetI32(column, row).ToString(CultureInfo.InvariantCulture);
		}
	}

	public int GetRowCount()
	{
		return m_rowCount;
	}

	/// <summary>
	/// -1 when the table has no column of that name.
	/// </summary>
	public short ColumnName2Index(string columnName)
	{
		for (int i = 0; i < m_columns.Count; i++)
		{
			if (m_columns[i].GetName() == columnName)
			{
				return (short)i;
			}
		}
		return -1;
	}

	public short GetColumnCount()
	{
		return (short)m_columns.Count;
	}

	public void Dispose()
	{
		m_columns.Clear();
		m_rowCount = 0;
	}
}

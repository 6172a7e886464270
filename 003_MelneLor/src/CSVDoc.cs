using System.Collections.Generic;
using System.Text;

/// <summary>
/// A comma-separated text parsed into cells. Rows and columns are 1-based, as CSVReader reads them;
/// row 1 is the header. A cell may be quoted to hold commas, line breaks or doubled quotes; a cell
/// past the end of a short row reads as an empty string.
/// </summary>
public class CSVDoc
{
	private List<List<string>> m_rows = new List<List<string>>();
	private int m_colCount = 0;

	public CSVDoc(string text)
	{
		List<string> row = new List<string>();
		StringBuilder cell = new StringBuilder();
		bool quoted = false;
		for (int i = 0; i < text.Length; i++)
		{
			char c = text[i];
			if (quoted)
			{
				if (c != '"') cell.Append(c);
				else if (i + 1 < text.Length && text[i + 1] == '"') { cell.Append('"'); i++; }
				else quoted = false;
			}
			else if (c == '"') quoted = true;
			else if (c == ',') { row.Add(cell.ToString()); cell.Length = 0; }
			else if (c == '\n') { EndRow(row, cell); row = new List<string>(); }
			else if (c != '\r') cell.Append(c);
		}
		EndRow(row, cell);
	}

	private void EndRow(List<string> row, StringBuilder cell)
	{
		row.Add(cell.ToString());
		cell.Length = 0;
		// A blank line (one empty cell) is no row.
		if (row.Count == 1 && row[0].Length == 0) return;
		m_rows.Add(row);
		if (row.Count > m_colCount) m_colCount = row.Count;
	}

	public int RowCount { get { return m_rows.Count; } }

	public int ColCount { get { return m_colCount; } }

	public string this[int row, int col]
	{
		get
		{
			List<string> r = m_rows[row - 1];
			return col <= r.Count ? r[col - 1] : string.Empty;
		}
	}
}

/*
 * Reads a table whose first row holds column labels and whose later rows hold data, over a CSVDoc
 * addressed as [row, column] with both counts starting at 1. The constructor maps each label to
 * its column. Data can then be read in two ways. In the first, Read moves `rowid` along one row at
 * a time and the name-based getters read from that row. In the second, GetS and its typed variants
 * address cells by column and a zero-based data row. ColumnName2Index turns a bare field name into
 * a column number, trying typed label prefixes first.
 */
using System;
using System.Collections.Generic;

/// <summary>
/// csv文件reader
/// </summary>
public class CSVReader {
    /// <summary>
    /// Current document row used by the name-based getters; 0 or 1 means no data row is selected
    /// yet, and Read treats either as "start at row 2".
    /// </summary>
    public int rowid;

    private CSVDoc m_csvDoc;
    /// <summary>
    /// Label-to-column map built from row 1; column numbers start at 1, as in CSVDoc.
    /// </summary>
    private Dictionary<string, int> tabhead = new Dictionary<string,int>();

	/// <summary>
	/// 初始化
	/// </summary>
	/// <param name="csvDoc"></param>
    public CSVReader(CSVDoc csvDoc) {
        for (int i = 1; i <= csvDoc.ColCount; i++) {
            // Dictionary.Add throws on a repeated label, and the catch reports it as a duplicate
            // field; any other exception inside this block gets the same message.
            try {
                string label = csvDoc[1, i];
                tabhead.Add(label, i);

            } catch (Exception) {

				throw new Exception (string.Format("csv中存在重复字段 {0}", csvDoc [1, i]));
			}
        }
        m_csvDoc = csvDoc;
    }

	/// <summary>
	/// 读取csv的下一行
	/// </summary>
	/// <returns>是否存在下一行</returns>
    public bool Read() {

        int nextRowId = 0;
        // Row 1 is the header, so the first call lands on document row 2, the first data row.
        if (rowid <= 1) nextRowId = 2;
        else {
            nextRowId = rowid + 1;
        }

        // When reading runs past the end, rowid is reset to 0 so that the next Read starts again
        // at row 2. For example, with RowCount 3 the calls give row 2, row 3, then false.
        if (nextRowId > m_csvDoc.RowCount) {
            rowid = 0;
            return false;
        }

        rowid = nextRowId;
        return true;
    }

	/// <summary>
	/// 按字段名称索引字段值，一般搭配Read方法使用。
	/// </summary>
	/// <param name="key">字段名称</param>
    public string this[string key] {
        get {
            try {
                // An unknown key, or a rowid the document rejects, is rethrown as one exception
                // naming both the key and the row.
                return m_csvDoc[rowid, tabhead[key]];
            } catch (Exception) {

				throw new Exception (string.Format ("lost key {0} rowid:{1}", key, rowid));
			}
        }
    }

	/// <summary>
	/// 整型字段取值
	/// </summary>
	/// <param name="key">字段名称</param>
	public int IntValue(string key) {

		try {
			string value = m_csvDoc[rowid, tabhead[key]]; 
			// An empty or null cell reads as 0 and is not parsed; any other text that int.Parse
			// rejects is rethrown with the key appended.
			if(value == null || value == string.Empty)
			{
				return 0;
			}
			return int.Parse(value);
		} catch (Exception ex) {
			
			throw new Exception (ex.ToString() + string.Format ("\r\nlost key {0}", key));
		}
	}

	/// <summary>
	/// 浮点字段取值
	/// </summary>
	/// <param name="key">字段名称</param>
	public float FloatValue(string key) {
		
		try {
			string value = m_csvDoc [rowid, tabhead [key]];
			if(value == null || value == string.Empty)
				{
					return 0f;
				}
				return float.Parse(value);
		} catch (Exception ex) {
			
			throw new Exception (ex.ToString() + string.Format ("\r\nlost key {0}", key));
		}
	}

	/// <summary>
	/// 按列数、行数索引字段值，可用于按顺序遍历表格。
	/// </summary>
	/// <param name="row">行号，从0开始</param>
	/// <param name="column">列号，从1开始</param>
	public string GetS(int column, int row) {
        // Data row 0 is document row 2, because document rows start at 1 and row 1 is the header.
        return m_csvDoc[row + 2, column];
    }

	/// <summary>
	/// 按列数、行数索引字段值，可用于按顺序遍历表格。
	/// </summary>
	/// <param name="row">行号，从0开始</param>
	/// <param name="column">列号，从1开始</param>
    public float GetF(int column, int row) {
        return float.Parse(GetS(column, row));
    }

	/// <summary>
	/// 按列数、行数索引字段值，可用于按顺序遍历表格。
	/// </summary>
	/// <param name="row">行号，从0开始</param>
	/// <param name="column">列号，从1开始</param>
    public int GetI32(int column, int row) {
        return int.Parse(GetS(column, row));
    }

	/// <summary>
	/// 按列数、行数索引字段值，可用于按顺序遍历表格。
	/// </summary>
	/// <param name="row">行号，从0开始</param>
	/// <param name="column">列号，从1开始</param>
    public Int16 GetI16(int column, int row) {
        return Int16.Parse(GetS(column, row));
    }

	/// <summary>
	/// csv行数
	/// </summary>
    public int RowCount {
        get {
            // Excludes the header row, so this is the number of data rows that GetS accepts (0 to
            // RowCount-1).
            return m_csvDoc.RowCount - 1;
        }
    }

	/// <summary>
	/// csv列数
	/// </summary>
    public int ColumnCount {
        get {
            return m_csvDoc.ColCount;
        }
    }
	
	/// <summary>
	/// 把字段名转为列号
	/// </summary>
	public Int16 ColumnName2Index(string columnName)
	{
		// Labels may carry a type prefix. The lookup tries I32$, I16$, F$ and S$ in that order,
		// then the bare name, and returns -1 if none of them is found.
		string name = "I32$"+columnName;
		if(tabhead.ContainsKey(name))
			return (Int16)tabhead[name];
		name = "I16$"+columnName;
		if(tabhead.ContainsKey(name))
			return (Int16)tabhead[name];
		name = "F$"+columnName;
		if(tabhead.ContainsKey(name))
			return (Int16)tabhead[name];
		name = "S$"+columnName;
		if(tabhead.ContainsKey(name))
			return (Int16)tabhead[name];
		
		if(tabhead.ContainsKey(columnName))
			return (Int16)tabhead[columnName];
		
		return -1;
	}
}

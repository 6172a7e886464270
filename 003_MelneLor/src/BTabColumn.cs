/*
 * Holds one named, typed column as a list of values addressed by zero-based row index; an index
 * outside the row count makes the list throw.
 */
using System.Collections.Generic;

internal class BTabColumn<T> : IBTabColumn
{
	protected string m_name ;
	protected BTabValueType m_valueType;
	protected List<T> m_rows = new List<T>();
		
	public BTabColumn(string name, BTabValueType fieldType) 
	{
		this.m_name = name;
		this.m_valueType = fieldType;
	}

	public BTabValueType GetValueType() {
		return this.m_valueType;
	}
	
	public T GetRow(int row) {
		return this.m_rows[row];
	}
	
	public void AddRow(T v) {
		this.m_rows.Add(v);
	}
	


	public int GetRowCount() {
		return this.m_rows.Count;
	}

	public string GetName() {
		return this.m_name;
	}

	/// <summary>
	/// Existing rows are discarded before each slot is overwritten with the given value.
	/// </summary>
	public void FillDefaultValue(int rowCount, T v) {
		this.SetRowCount(rowCount);
		for (int i=0;i<rowCount;i++) {
			this.m_rows[i] = v;
		}
	}

	/// <summary>
	/// Clears every row rather than resizing, then refills with default values.
	/// </summary>
	public void SetRowCount(int count) {
		this.m_rows.Clear();
		for (int i=0;i<count;i++) {
			this.m_rows.Add(default(T));
		}
	}
	
	public void SetValue(int row, T v) {
		this.m_rows[row] = v;
	}


	
}

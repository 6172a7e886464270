/*
 * Reads a table by column index and row number. Call Load with a pack and table name first, then
 * map column names to indexes with ColumnName2Index before using the typed getters.
 */
using System;

public interface ITabReader : IDisposable
{
	bool Load(string packName, string tabName);

	int GetI32(short column, int row);

	short GetI16(short column, int row);

	float GetF(short column, int row);

	string GetS(short column, int row);

	int GetRowCount();

	short ColumnName2Index(string columnName);

	short GetColumnCount();
}

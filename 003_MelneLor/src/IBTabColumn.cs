/// <summary>
/// A column of a BTabReader table, whatever the type of its values.
/// </summary>
internal interface IBTabColumn
{
	BTabValueType GetValueType();

	int GetRowCount();

	string GetName();
}

/// <summary>
/// Value type of a BTabColumn. A table header names it with a prefix ("I32$ID", "I16$Lv", "F$Speed",
/// "S$Name"), the prefixes CSVReader.ColumnName2Index also tries; a header without one is S.
/// </summary>
public enum BTabValueType : int
{
	I32,
	I16,
	F,
	S,
}

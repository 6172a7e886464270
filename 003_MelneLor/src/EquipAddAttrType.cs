/// <summary>
/// How a rolled equipment attribute adds to a stat: not at all (a skill), as a value, or as a
/// percentage (EquipAttrItem.reEquipAddAttrType).
/// </summary>
public enum EquipAddAttrType : int
{
	none = 0,
	Value,
	Percentage,
}

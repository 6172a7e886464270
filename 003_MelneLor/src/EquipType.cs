/// <summary>
/// An equipment row's slot (the Type column of the EquipData table), kept as its number.
/// </summary>
public enum EquipType : int
{
	None = 0,
}

/// <summary>
/// Implicit values: None 0, Man 1, Woman 2 and All 3.
/// </summary>
public enum Sex: int
{
	None,
	Man,
	Woman,
	All
}

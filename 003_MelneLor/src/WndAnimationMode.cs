/// <summary>
/// Window animation modes 0 to 4; situ is 0, so it is the default value.
/// </summary>
public enum WndAnimationMode: int
{
	situ,
	down,
	up,
	left,
	right
}

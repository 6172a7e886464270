/// <summary>
/// Loop is 1, and LiveLoop and AutoDie follow implicitly as 2 and 3.
/// </summary>
public enum VibrationAnimMode: int
{
	Loop = 1,
	LiveLoop,
	AutoDie
}

/// <summary>
/// Curve choices 0 to 2: Linear, Acceleration or SlowDown.
/// </summary>
public enum MakingUpFunc: int
{
	Linear,
	Acceleration,
	SlowDown
}

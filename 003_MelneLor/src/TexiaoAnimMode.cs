/// <summary>
/// Loop is 1; LiveLoop, AutoDie and Scale follow implicitly as 2 to 4.
/// </summary>
public enum TexiaoAnimMode: int
{
	Loop = 1,
	LiveLoop,
	AutoDie,
	Scale
}

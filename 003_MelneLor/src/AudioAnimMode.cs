/// <summary>
/// How a sound of the Audio table plays; numbered like VibrationAnimMode and TexiaoAnimMode, so a
/// zero value matches no mode.
/// </summary>
public enum AudioAnimMode : int
{
	Loop = 1,
	LiveLoop,
	AutoDie
}

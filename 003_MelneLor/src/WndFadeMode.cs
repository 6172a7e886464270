/// <summary>
/// Fade modes: None 0, ScaleAlpha 1, Alpha 2 and Scale 3.
/// </summary>
public enum WndFadeMode: int
{
	None,
	ScaleAlpha,
	Alpha,
	Scale
}

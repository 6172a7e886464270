/// <summary>
/// How an army's death sounds are picked (DeadAudioInfo.PlayMod): always the first, or one at
/// random.
/// </summary>
public enum DeadAudioPlayMod : int
{
	order = 1,
	random
}

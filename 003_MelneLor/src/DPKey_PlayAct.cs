/// <summary>
/// Key carrying a clip name, loop flag, direction and speedScale (default 1). Its len is the
/// waitTime argument rather than any clip length, and Cut leaves it untouched.
/// </summary>
public class DPKey_PlayAct : DP_Key {
	public readonly string clipName;
	public readonly bool loop;
	public readonly float dirx, dirz, speedScale;

	public DPKey_PlayAct(float startTime, string clipName, bool loop, float waitTime, float dirx, float dirz, float speedScale = 1f) {
		StartTime = startTime;
		len = waitTime;
		this.clipName = clipName;
		this.loop = loop;
		this.dirx = dirx;
		this.dirz = dirz;
		this.speedScale = speedScale;
	}

	public override DPKeyType KeyType { get { return DPKeyType.PlayAct; } }

	public override void Cut(float endTime) { }
}

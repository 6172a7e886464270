///<summary>连斩 </summary>
public class DPKey_LianzhanChange : DP_Key {
	public readonly int lianzhanCount;

	/// <summary>
	/// Instant key (len 0) carrying lianzhanCount; Cut is empty, so it is never shortened or
	/// altered by a trim.
	/// </summary>
	public DPKey_LianzhanChange(float startTime, int lianzhanCount) {
		StartTime = startTime;
		len = 0;
		this.lianzhanCount = lianzhanCount;
	}


	public override DPKeyType KeyType { get { return DPKeyType.LianzhanChange; } }
	public override void Cut(float endTime) { }
}

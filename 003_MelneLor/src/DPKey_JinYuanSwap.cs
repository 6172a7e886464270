/// <summary>
/// Key with fixed 0.1 length carrying one IsYuan flag; Cut does nothing, so trimming keeps it.
/// </summary>
public class DPKey_JinYuanSwap : DP_Key {
	public bool IsYuan;

	public DPKey_JinYuanSwap(float startTime, bool isYuan) {
		StartTime = startTime;
		len = 0.1f;
		IsYuan = isYuan;
	}


	public override DPKeyType KeyType { get { return DPKeyType.JinYuanSwap; } }

	public override void Cut(float endTime) { }
}

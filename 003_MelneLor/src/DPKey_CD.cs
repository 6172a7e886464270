/// <summary>
/// Timeline key whose len is the fullTime passed in, with StartBfb kept as given; Cut ignores
/// trims.
/// </summary>
public class DPKey_CD : DP_Key {
	public float StartBfb;

	public DPKey_CD(float startTime, float startBfb, float fullTime) {
		StartTime = startTime;
		len = fullTime;
		StartBfb = startBfb;
	}

	public override DPKeyType KeyType { get { return DPKeyType.CD; } }
	public override void Cut(float endTime) { }
}

/// <summary>
/// Instant marker key: the constructor sets StartTime and len 0, and Cut does nothing.
/// </summary>
public class DPKey_HideShoudongIcon : DP_Key {

	public DPKey_HideShoudongIcon(float startTime) {
		StartTime = startTime;
		len = 0;
	}


	public override DPKeyType KeyType { get { return DPKeyType.HideShoudongIcon; } }

	public override void Cut(float endTime) { }
}

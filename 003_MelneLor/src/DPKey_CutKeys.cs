///<summary>裁剪动作 </summary>
public class DPKey_CutKeys : DP_Key {
	/// <summary>
	/// Only StartTime is set; len stays zero, and this key's own Cut does nothing.
	/// </summary>
	public DPKey_CutKeys(float startTime) {
		StartTime = startTime;
	}

	public override DPKeyType KeyType { get { return DPKeyType.CutKeys; } }
	public override void Cut(float endTime) { }
}

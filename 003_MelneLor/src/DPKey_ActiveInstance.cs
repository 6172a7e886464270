///<summary>设置生效 </summary>
public class DPKey_ActiveInstance : DP_Key {

	/// <summary>
	/// Cut is empty, so trimming a timeline leaves this key unchanged.
	/// </summary>
	public override DPKeyType KeyType { get { return DPKeyType.ActiveInstance; } }

	public override void Cut(float endTime) {}
}

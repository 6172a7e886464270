///<summary>销毁instance </summary>
public class DPKey_DestroyInstance : DP_Key {
	/// <summary>
	/// Set by whoever creates the key, since there is no constructor.
	/// </summary>
	public int actorID;

	public override DPKeyType KeyType { get { return DPKeyType.DestroyInstance; } }

	public override void Cut(float endTime) {}
}

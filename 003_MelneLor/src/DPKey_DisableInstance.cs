/// <summary>失效instance </summary>
public class DPKey_DisableInstance : DP_Key {
	/// <summary>
	/// Assigned directly after creation, as no constructor exists.
	/// </summary>
	public int actorID;

	public override DPKeyType KeyType { get { return DPKeyType.DisableInstance; } }

	public override void Cut(float endTime) {}
}

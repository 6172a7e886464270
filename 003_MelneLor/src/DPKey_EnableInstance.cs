///<summary>使instance有效 </summary>
public class DPKey_EnableInstance : DP_Key {
	public int actorID;
	/// <summary>
	/// Plain coordinate fields set directly along with actorID; no constructor fills them.
	/// </summary>
	public float x, y, z;

	public override DPKeyType KeyType { get { return DPKeyType.EnableInstance; } }

	public override void Cut(float endTime) {}
}

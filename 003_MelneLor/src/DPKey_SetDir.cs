/// <summary>
/// Direction key whose fields are assigned directly; Cut never changes it.
/// </summary>
public class DPKey_SetDir : DP_Key {
	public float DirX;
	public float DirZ;
	
	public override DPKeyType KeyType { get { return DPKeyType.SetDir; } }

	public override void Cut(float endTime) {}
}

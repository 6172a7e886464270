/// <summary>
/// Data-less marker key; no constructor sets StartTime or len, and Cut does nothing.
/// </summary>
public class DPKey_Die : DP_Key {

	override public DPKeyType KeyType { get { return DPKeyType.Die; } }

	public override void Cut(float endTime) {}
}

/// <summary>
/// Instant key storing an OwnerID; len stays zero and Cut never alters it.
/// </summary>
public class DPKey_SetOwner : DP_Key {
	public readonly int OwnerID;

	public DPKey_SetOwner(float startTime, int ownerID) {
		StartTime = startTime;
		OwnerID = ownerID;
	}


	public override DPKeyType KeyType { get { return DPKeyType.SetOwner; } }

	public override void Cut(float endTime) { }
}

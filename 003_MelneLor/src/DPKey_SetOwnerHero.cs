/// <summary>
/// Instant key storing OwnerCid from the constructor's ownercid argument; Cut leaves it unchanged.
/// </summary>
public class DPKey_SetOwnerHero : DP_Key {
	public readonly int OwnerCid;

	public DPKey_SetOwnerHero(float startTime, int ownercid) {
		StartTime = startTime;
		OwnerCid = ownercid;
	}


	public override DPKeyType KeyType { get { return DPKeyType.SetOwnerHero; } }

	public override void Cut(float endTime) { }
}

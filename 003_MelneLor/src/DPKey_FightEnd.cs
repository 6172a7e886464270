///<summary>战场结束</summary>
public class DPKey_FightEnd : DP_Key {

	public readonly FightResult Result;
	/// <summary>
	/// Stores the FightResult; len stays zero and Cut is empty, so trimming keeps it.
	/// </summary>
	public DPKey_FightEnd(float startTime, FightResult result) {
		StartTime = startTime;
		Result = result;
	}


	public override DPKeyType KeyType { get { return DPKeyType.FightEnd; } }

	public override void Cut(float endTime) {}
}

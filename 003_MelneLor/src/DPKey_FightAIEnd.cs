///<summary>战场AI结束</summary>
public class DPKey_FightAIEnd : DP_Key {

	/// <summary>
	/// Sets only StartTime, leaving len at zero so the key is instant.
	/// </summary>
	public DPKey_FightAIEnd(float startTime) {
		StartTime = startTime;
	}


	public override DPKeyType KeyType { get { return DPKeyType.FightAIEnd; } }

	public override void Cut(float endTime) { }
}

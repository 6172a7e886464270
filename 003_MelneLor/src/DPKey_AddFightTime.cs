/// <summary>
/// Timeline key carrying KillSB and AddTime from its start time; len stays at its default zero, and
/// Cut leaves it unchanged.
/// </summary>
public class DPKey_AddFightTime : DP_Key {

	public readonly short KillSB;
	public readonly float AddTime;
	public DPKey_AddFightTime(float startTime, short killSB, float addTime) {
		StartTime = startTime;
		KillSB = killSB;
		AddTime = addTime;
	}


	public override DPKeyType KeyType { get { return DPKeyType.AddFightTime; } }

	public override void Cut(float endTime) { }
}

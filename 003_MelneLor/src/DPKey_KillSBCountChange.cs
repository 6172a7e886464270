/// <summary>
/// Key of fixed 0.1 length carrying a single num value from its start time; Cut never changes it.
/// </summary>
public class DPKey_KillSBCountChange : DP_Key {
	public readonly int num;

	public DPKey_KillSBCountChange(float startTime, int num) {
		StartTime = startTime;
		len = 0.1f;
		this.num = num;
	}


	public override DPKeyType KeyType { get { return DPKeyType.KillSBCountChange; } }

	public override void Cut(float endTime) { }
}

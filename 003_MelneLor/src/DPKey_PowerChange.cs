/// <summary>
/// Key of fixed 0.1 length storing PowerBfb and an integer Addv; Cut leaves it unchanged when
/// trimmed.
/// </summary>
public class DPKey_PowerChange : DP_Key {
	public readonly float PowerBfb;
	public readonly int Addv;

	public DPKey_PowerChange(float startTime, float powerBfb, int addv) {
		StartTime = startTime;
		len = 0.1f;
		PowerBfb = powerBfb;
		Addv = addv;
	}


	public override DPKeyType KeyType { get { return DPKeyType.PowerChange; } }

	public override void Cut(float endTime) { }
}

/// <summary>
/// Key of fixed 0.1 length carrying an ArmyFlag; Cut leaves it as built.
/// </summary>
public class DPKey_SetFlag : DP_Key {
	public ArmyFlag Flag;

	public DPKey_SetFlag(float startTime, ArmyFlag flag) {
		StartTime = startTime;
		len = 0.1f;
		Flag = flag;
	}


	public override DPKeyType KeyType { get { return DPKeyType.SetFlag; } }

	public override void Cut(float endTime) { }
}

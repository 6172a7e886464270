/// <summary>
/// Key pairing a trigger string with a speed value; only StartTime is set, so len stays zero, and
/// Cut is empty.
/// </summary>
public class DPKey_SetAnimationSpeed : DP_Key {
	public string trigger;
	public float speed;

	public DPKey_SetAnimationSpeed(float startTime, string trigger, float speed) {
		StartTime = startTime;
		this.trigger = trigger;
		this.speed = speed;
	}


	public override DPKeyType KeyType { get { return DPKeyType.SetAnimationSpeed; } }

	public override void Cut(float endTime) { }
}

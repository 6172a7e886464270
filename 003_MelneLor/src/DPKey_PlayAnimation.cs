//播放anim动画
public class DPKey_PlayAnimation : DP_Key {
	public string trigger;

	/// <summary>
	/// Sets StartTime and the trigger string only; len stays zero and Cut is a no-op.
	/// </summary>
	public DPKey_PlayAnimation(float startTime, string trigger) {
		StartTime = startTime;
		this.trigger = trigger;
	}


	public override DPKeyType KeyType { get { return DPKeyType.PlayAnimation; } }

	public override void Cut(float endTime) {}
}

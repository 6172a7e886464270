/// <summary>TweenAnimation中取出tween动画并播放 </summary> 
public class DPKey_PlayTween : DP_Key {
	/// <summary>
	/// group and tweenTime are assigned directly; len is not derived from tweenTime here.
	/// </summary>
	public byte group;
	public float tweenTime;

	public override DPKeyType KeyType { get { return DPKeyType.PlayTween; } }

	public override void Cut(float endTime) {}
}

/// <summary>
/// Holds one boolean set directly after creation; Cut does nothing.
/// </summary>
public class DPKey_SetNeedPostMoveEvent : DP_Key {
	public bool NeedPostMoveEvent;
	
	public override DPKeyType KeyType { get { return DPKeyType.SetNeedPostMoveEvent; } }

	public override void Cut(float endTime) {}
}

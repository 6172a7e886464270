///<summary>连杀缓慢上升提示 </summary>
public class DPKey_LinkFightPanel : DP_Key {
	/// <summary>
	/// Empty constructor: StartTime and len both stay zero unless assigned afterwards.
	/// </summary>
	public DPKey_LinkFightPanel() {}


	public override DPKeyType KeyType { get { return DPKeyType.LinkFightPanel; } }

	public override void Cut(float endTime) {}
}

///<summary>开启NPCEvent </summary>
public class DPKey_NpcEventStart : DP_Key {
	/// <summary>
	/// Assigned directly after creation; the class has no constructor.
	/// </summary>
	public int NpcEventID;

	public override DPKeyType KeyType { get { return DPKeyType.NpcEventStart; } }

	public override void Cut(float endTime) { }
}

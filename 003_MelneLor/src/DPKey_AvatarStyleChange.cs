/// <summary>
/// Instant timeline key (len 0) carrying ID, AvatarStyleID and Float1 from its start time; Cut does
/// nothing, so trimming never alters it.
/// </summary>
public class DPKey_AvatarStyleChange : DP_Key {
	public readonly int ID;
	public readonly short AvatarStyleID;
	public readonly float Float1;
    public DPKey_AvatarStyleChange(float startTime, int id, short avatarStyleID, float Float1)
	{
        StartTime = startTime;
		len = 0f;
		ID = id;
		AvatarStyleID = avatarStyleID;
		this.Float1 = Float1;
    }

	public override DPKeyType KeyType { get { return DPKeyType.AvatarStyleChange; } }
	public override void Cut(float endTime) { }
}

//镜头追踪
public class DPKey_CameraTrack : DP_Key {
	public bool IsTrack;
	/// <summary>
	/// Both flags are stored as given.
	/// </summary>
	public bool force;

	public DPKey_CameraTrack(float startTime, bool isTrack, bool force) {
		StartTime = startTime;
		// Fixed 0.1 length; Cut is empty, so it survives trimming intact.
		len = 0.1f;
		IsTrack = isTrack;
		this.force = force;
	}


	public override DPKeyType KeyType { get { return DPKeyType.CameraTrack; } }
	public override void Cut(float endTime) {}
}

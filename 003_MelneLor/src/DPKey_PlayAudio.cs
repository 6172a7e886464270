/// <summary>
/// Instant key carrying only an AudioID; len stays zero and Cut never alters it.
/// </summary>
public class DPKey_PlayAudio : DP_Key {
	public readonly int AudioID;

	public DPKey_PlayAudio(float startTime, int audioID) {
		StartTime = startTime;
		AudioID = audioID;
	}


	public override DPKeyType KeyType { get { return DPKeyType.PlayAudio; } }

	public override void Cut(float endTime) {  }
}

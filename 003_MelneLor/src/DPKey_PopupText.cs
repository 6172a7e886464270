/// <summary>
/// Key carrying a text and a textType category from the nested enum; len stays zero and Cut does
/// nothing.
/// </summary>
public class DPKey_PopupText : DP_Key {
	public string text;

	public enum textType { None, Shoudong, Texing, Bisha }
	public textType txtType;

	public DPKey_PopupText(float startTime, string text, textType tp) {
		StartTime = startTime;
		this.text = text;
		txtType = tp;
	}


	public override DPKeyType KeyType { get { return DPKeyType.PopupText; } }

	public override void Cut(float endTime) { }
}

/// <summary>
/// Version settings: resource and download URLs, version strings, a channel list, a state code and
/// the IsShow flags, all held as strings.
/// </summary>
public struct VersionConfig
{
	public string ResourceUrl;
	public string StandlyResourceUrl;
	public string LatestVersion;
	public string PacketVersion;
	public string AppDownloadUrl;
	public string[] ForChannel;
	public string StateCode;
	public string IsShowDLMsgBox;
	public string IsShowUnZipMsgBox;
	public string IsShowLuaUnZipMsgBox;
}

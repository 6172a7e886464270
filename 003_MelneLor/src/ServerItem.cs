/// <summary>
/// One entry in the server list; every field is a string except the int MultPaymentLimit.
/// </summary>
public struct ServerItem
{
	public string Notice;
	public string State;
	public string Version;
	public string ServerId;
	public string PointID;
	public string ServerName;
	public string EntryDomain;
	public string VersionComp;
	public string StartTime;
	public int MultPaymentLimit;
}

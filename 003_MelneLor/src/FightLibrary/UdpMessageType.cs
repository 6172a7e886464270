namespace FightLibrary
{
	/// <summary>
	/// Backed by ushort so a value fits a two-byte field.
	/// </summary>
	public enum UdpMessageType : ushort
	{
		Msg0 = 0,
		Msg1 = 1,
		Msg2 = 2,
		Msg3 = 3,
		Msg4 = 4,
		Msg5 = 5,
		Msg6 = 6,
		Msg7 = 7,
		Msg8 = 8,
		Msg9 = 9,
		Msg10 = 10,
		Msg11 = 11,
		Msg12 = 12,
		Msg13 = 13,
		Msg14 = 14,
		Msg15 = 15,
		Msg16 = 16,
		Msg17 = 17,
		Msg18 = 18,
		Msg19 = 19,
		Msg20 = 20,
		Msg21 = 21,
		Msg22 = 22,
		Msg23 = 23,
		Msg24 = 24,
		Msg25 = 25,
		Msg26 = 26,
		Msg27 = 27,
		Msg28 = 28,
		Msg29 = 29,
		Msg30 = 30,
		Msg31 = 31,
	}
}

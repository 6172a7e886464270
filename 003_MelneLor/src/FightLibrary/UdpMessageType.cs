/*
 * UDP message kinds stored as ushort and numbered 0 to 31 in declaration order, with None as 0. An
 * OnUdpMessage handler receives one of these values together with a BinaryReader over the message.
 */
namespace FightLibrary
{
	public enum UdpMessageType : ushort
	{
		None = 0,
		BuildLink = 1,
		BuildLinkOK = 2,
		UploadPosition = 3,
		UpdatePosition = 4,
		BackPosition = 5,
		FighterEnterBattle = 6,
		FighterDeath = 7,
		FighterRevive = 8,
		BuildProgressChange = 9,
		PK = 10,
		PKEnd = 11,
		FlagOwnerChange = 12,
		FlagPickerChange = 13,
		BoxHide = 14,
		BoxPreShow = 15,
		BoxShow = 16,
		BoxPickerChange = 17,
		RedScoreChange = 18,
		BlueScoreChange = 19,
		FighterSpeedChange = 20,
		NotifyRoomLog = 21,
		QuickReturn = 22,
		ExParam1 = 23,
		ExParam2 = 24,
		ExParam3 = 25,
		ExParam4 = 26,
		ExParam5 = 27,
		ExParam6 = 28,
		ExParam7 = 29,
		ExParam8 = 30,
		ExParam9 = 31,
	}
}

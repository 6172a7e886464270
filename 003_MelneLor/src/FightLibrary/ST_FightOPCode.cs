namespace FightLibrary
{
	/// <summary>
	/// Opcodes of the guild-war UDP packets that FightUdpNet handles itself; they share the number
	/// space of UdpMessageType (BuildLinkOK, UpdatePosition, BackPosition, QuickReturn), and every
	/// other value goes to the Lua listeners.
	/// </summary>
	public enum ST_FightOPCode : ushort
	{
		JoinOpt = UdpMessageType.BuildLinkOK,
		MoveOpt = UdpMessageType.UpdatePosition,
		SelfMoveOpt = UdpMessageType.BackPosition,
		CallBackOpt = UdpMessageType.QuickReturn,
	}
}

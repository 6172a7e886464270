namespace FightLibrary
{
	/// <summary>
	/// Opcode at the head of each guild-war UDP packet (a ushort); other values go to the Lua listeners.
	/// </summary>
	public enum ST_FightOPCode : ushort
	{
		JoinOpt,
		MoveOpt,
		SelfMoveOpt,
		CallBackOpt,
	}
}

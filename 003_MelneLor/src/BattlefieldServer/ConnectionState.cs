/*
 * Connection states numbered 0 to 7; None is 0, the default value before any state is set.
 */
namespace BattlefieldServer
{
	internal enum ConnectionState
	{
		None = 0,
		Connecting = 1,
		Connected = 2,
		Handshaking = 3,
		Ready = 4,
		Reconnecting = 5,
		Closing = 6,
		Closed = 7
	}
}

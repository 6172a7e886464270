/*
 * Two kinds of UDP channel; Primary is 0, so it is the default value.
 */
namespace BattlefieldServer
{
	internal enum ChannelKind
	{
		Primary = 0,
		Secondary = 1
	}
}

/*
 * Contract for one UDP channel. It exposes its port, kind, current state and the underlying
 * UdpClient, and has hooks for open, close and reset.
 */
using System.Net.Sockets;

namespace BattlefieldServer
{
	internal interface IUdpChannel
	{
		ushort Port { get; }

		ChannelKind Kind { get; }

		ConnectionState State { get; }

		UdpClient Client { get; }

		void OnOpen();

		void OnClose();

		void OnReset();
	}
}

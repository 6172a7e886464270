/*
 * Runs each TCP client against a real loopback listener. The backup client must hand a framed
 * packet's payload to Event_Recv and report its link through Event_Conn. The main client must
 * report Event_Close once the server closes the accepted socket. Events reach the handlers only
 * while the test keeps calling Update, and also UpdateRev for the main client.
 */
using System;
using System.Net;
using System.Net.Sockets;
using System.Text;
using MonoEX;
using Xunit;

[Collection("Engine")]
public class TcpClientTests
{
    [Fact]
    public void TcpIPClientBackUp_DeliversReceivedPacketToListener()
    {
        // Port 0 lets the operating system pick a free port, which is read back on the next lines.
        var listener = new TcpListener(IPAddress.Loopback, 0);
        listener.Start();
        int port = ((IPEndPoint)listener.LocalEndpoint).Port;
        var client = new TcpIPClientBackUp(new NMCoder_Common());
        bool connected = false;
        byte[] received = null;
        client.Event_Conn = ok => connected = ok;
        client.Event_Recv = (buff, pm) => received = buff;
        try
        {
            client.Connect("127.0.0.1", port);
            using (Socket server = listener.AcceptSocket())
            {
                byte[] frame;
                // The frame is encoded by the same coder type as the client's. Received must equal
                // the bare payload, "hello", without the framing.
                Assert.True(new NMCoder_Common().Coding(Encoding.UTF8.GetBytes("hello"), null, out frame));
                server.Send(frame);
                // The network thread queues the link's event after it starts receiving, so the packet may come first.
                Wait.Until(() => { client.Update(); return received != null && connected; }, "the link and the packet");
            }
            Assert.Equal("hello", Encoding.UTF8.GetString(received));
        }
        finally
        {
            // Dispose and Stop run even when a wait times out, so the socket and port do not
            // outlast the test.
            client.Dispose();
            listener.Stop();
        }
    }

    [Fact]
    public void TcpIPClient_ReportsCloseWhenTheServerEndsTheLink()
    {
        Game.Boot();
        var listener = new TcpListener(IPAddress.Loopback, 0);
        listener.Start();
        int port = ((IPEndPoint)listener.LocalEndpoint).Port;
        var client = new TcpIPClient(new NMCoder_Common());
        bool closed = false;
        client.Event_Close = () => closed = true;
        try
        {
            client.Connect("127.0.0.1", port);
            // A single Update after Connect is already enough for IsConnd to be true.
            client.Update();
            Assert.True(client.IsConnd);
            // Accepting and at once closing the socket ends the link from the server side.
            listener.AcceptSocket().Close();
            // Both pumps are called on each try until Event_Close fires, after which IsConnd must
            // read false.
            Wait.Until(() => { client.UpdateRev(); client.Update(); return closed; }, "the close");
            Assert.False(client.IsConnd);
        }
        finally
        {
            client.Dispose();
            listener.Stop();
        }
    }
}

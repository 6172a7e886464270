using System;
using System.Diagnostics;
using System.Net;
using System.Net.Sockets;
using System.Text;
using System.Threading;
using MonoEX;
using Xunit;

public class FixesTests
{
    [Fact]
    public void TcpIPClientBackUp_DeliversReceivedPacketToListener()
    {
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
                Assert.True(new NMCoder_Common().Coding(Encoding.UTF8.GetBytes("hello"), null, out frame));
                server.Send(frame);
                var watch = Stopwatch.StartNew();
                while (received == null && watch.ElapsedMilliseconds < 5000)
                {
                    client.Update();
                    Thread.Sleep(10);
                }
            }
            Assert.True(connected);
            Assert.Equal("hello", Encoding.UTF8.GetString(received));
        }
        finally
        {
            client.Dispose();
            listener.Stop();
        }
    }
}

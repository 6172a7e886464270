/*
 * Wraps one UdpClient. AutoConnect builds and connects it, reports the outcome through OnConnected
 * and starts StartReceiving, which keeps reading datagrams until m_client no longer refers to the
 * client it was given. Release clears m_client before closing the client, so the loop stops
 * without calling OnClosed, while a SocketException on a still-current client reports OnClosed.
 * Exceptions thrown by the three overrides are caught and dropped.
 */
using System.Collections.Generic;
using System.Net.Sockets;
using System.Threading.Tasks;

namespace SynNet
{
    /// <summary>
    /// UDP link to one host and port, the datagram twin of TCPClient: each datagram received is
    /// handed to OnReceived as one packet; OnClosed is called when receiving fails.
    /// </summary>
    public abstract class TUdpNet
    {
        private readonly string m_host;
        private readonly int m_port;
        private UdpClient m_client;

        public TUdpNet(string host, int port)
        {
            m_host = host;
            m_port = port;
        }

        public void AutoConnect()
        {
            try
            {
                m_client = new UdpClient();
                // For UDP, Connect only fixes the default remote end; no packet is exchanged, so
                // success here does not mean the host is reachable.
                m_client.Connect(m_host, m_port);
            }
            catch
            {
                NotifyConnected(false);
                return;
            }
            NotifyConnected(true);
            _ = StartReceiving(m_client);
        }

        public void SendTo(byte[] content)
        {
            // Needs a successful AutoConnect first; before it, or after Release, m_client is null.
            m_client.Send(content, content.Length);
        }

        public void Release()
        {
            UdpClient client = m_client;
            m_client = null;
            if (client != null)
                client.Close();
        }

        private async Task StartReceiving(UdpClient client)
        {
            while (client == m_client)
            {
                UdpReceiveResult result;
                try
                {
                    result = await client.ReceiveAsync();
                }
                catch (SocketException ex)
                {
                    if (client == m_client) NotifyClosed(ex.SocketErrorCode);
                    return;
                }
                catch
                {
                    return;
                }
                // Each datagram is delivered on its own in a fresh one-element list.
                List<byte[]> data = new List<byte[]>();
                data.Add(result.Buffer);
                try { OnReceived(data); } catch { }
            }
        }

        private void NotifyConnected(bool ok)
        {
            try { OnConnected(ok); } catch { }
        }

        private void NotifyClosed(SocketError error)
        {
            try { OnClosed(error); } catch { }
        }

        protected abstract void OnConnected(bool ok);
        protected abstract void OnClosed(SocketError error);
        protected abstract void OnReceived(List<byte[]> content);
    }
}

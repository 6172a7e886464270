/*
 * Wraps one TCP socket in an abstract client whose subclass learns of connect, receive and close
 * events through three abstract hooks. Connect starts an asynchronous connect, and on success
 * OnConnected(true) runs and a receive loop begins. Each receive completion feeds bytes into the
 * shared PacketReceiver, passes any packets to OnReceived and starts the next receive. Send wraps
 * bytes in a PacketFrame and keeps calling BeginSend until the frame's Offset reaches its length.
 * Hooks run on socket callback threads, and each hook call is wrapped so an exception thrown by
 * the subclass is swallowed there.
 */
namespace SynNet
{
	internal abstract class TCPClient
	{
		private readonly int m_port;
        private readonly string m_host = string.Empty;
        /// <summary>
        /// Its Buffer is the target of every BeginReceive, and its packets are drained both by the
        /// receive callback and by Receive.
        /// </summary>
        private readonly PacketReceiver m_receiveBuffer = new PacketReceiver();
        private readonly System.Net.Sockets.Socket m_socket;
        
        public TCPClient(string remoteip, int remoteport)
        {
            m_host = remoteip;
            m_port = remoteport;
            // Only the first resolved address picks the family: an IPv6 first address gives an
            // IPv6 socket, anything else, including an empty result, gives IPv4; a failed lookup
            // throws out of the constructor.
            System.Net.IPAddress[] address = System.Net.Dns.GetHostAddresses(remoteip);
            if(address.Length>0 && address[0].AddressFamily == System.Net.Sockets.AddressFamily.InterNetworkV6)
            {
                m_socket = new System.Net.Sockets.Socket(System.Net.Sockets.AddressFamily.InterNetworkV6,
                System.Net.Sockets.SocketType.Stream, System.Net.Sockets.ProtocolType.Tcp);
            }
            else
            {
                m_socket = new System.Net.Sockets.Socket(System.Net.Sockets.AddressFamily.InterNetwork,
                System.Net.Sockets.SocketType.Stream, System.Net.Sockets.ProtocolType.Tcp);
            }
        }

        public void Connect()
        {
            // Returns at once; the outcome arrives later through OnConnected.
            StartConnecting();
        }

        public void Send(byte[] bytes)
		{
            // Null or empty input is dropped without any send or callback.
            if(bytes == null || bytes.Length == 0)
            {
                return;
            }
            var data = new PacketFrame(bytes);
            StartSending(data);
        }

        public void Close()
        {
            try
            {
                if (m_socket != null)
                {
                    // Closing ends a pending receive, whose EndReceive then throws and lands in
                    // NotifyClosed.
                    m_socket.Close();
                }
            }
            catch{}
        }

        /// <summary>
        /// Pulls packets that were collected on the socket thread; the same GetPackets is also
        /// called from the receive callback.
        /// </summary>
        public System.Collections.Generic.List<byte[]> Receive()
        {
            return m_receiveBuffer.GetPackets();
        }

        private void StartReceiving()
        {
            // Reported to OnClosed if BeginReceive throws before filling the out parameter, so a
            // failed start is never passed on as Success; an error it reports at once goes there
            // too, since no callback follows it.
            System.Net.Sockets.SocketError error = System.Net.Sockets.SocketError.SocketError;
            try
            {
                m_socket.BeginReceive(m_receiveBuffer.Buffer,
                                0,
                                m_receiveBuffer.Buffer.Length,
                                System.Net.Sockets.SocketFlags.None,
                                out error,
                                this.OnReceiveCallback,
                                null);
                if (error != System.Net.Sockets.SocketError.Success)
                {
                    NotifyClosed(error);
                }
            }catch
            {
                NotifyClosed(error);
            }
        }

        private void StartConnecting()
        {
            // A host name is resolved again here, as the constructor resolved it, and a literal
            // address is taken as it is.
            m_socket.BeginConnect(m_host, 
                                    m_port, 
                                    this.OnConnectedCallback, 
                                    null);
        }

        private void StartSending(PacketFrame sendData)
        {
            try
            {
                // Sends only the unsent tail: a 100-byte Data with Offset 60 sends 40 bytes
                // starting at index 60.
                m_socket.BeginSend(sendData.Data,
                                    sendData.Offset,
                                    sendData.Data.Length - sendData.Offset,
                                    System.Net.Sockets.SocketFlags.None,
                                    this.OnSendCallback,
                                    sendData);
            }catch{}
        }

        private void OnConnectedCallback(System.IAsyncResult asyncResult)
        {
            try
            {
                m_socket.EndConnect(asyncResult);
                NotifyConnected(true);
                // Receiving starts only after the connected hook returns, so a subclass sees
                // OnConnected before any OnReceived.
                StartReceiving();
            }
            catch
            {
                // Reached when EndConnect throws, for example on a refused or unreachable host.
                NotifyConnected(false);
            }
        }

        private void OnSendCallback(System.IAsyncResult asyncResult)
        {
            PacketFrame sendResult = asyncResult.AsyncState as PacketFrame;
            // If EndSend throws before setting it, error keeps this Success value and OnClosed
            // receives that.
            System.Net.Sockets.SocketError error = System.Net.Sockets.SocketError.Success;
            try
            {
                int len = m_socket.EndSend(asyncResult,out error);
                if (len > 0)
                {
                    // A partial send re-issues the remainder with the same PacketFrame, so one
                    // packet is always sent whole before its callback chain ends.
                    sendResult.Offset += len;
                    // With 100 bytes, a 60-byte completion moves Offset to 60 and resends 40; at
                    // Offset 100 the chain ends with no hook call.
                    if (sendResult.Offset != sendResult.Data.Length)
                    {
                        StartSending(sendResult);
                    }
                }else
                {
                    // Zero bytes sent is treated as a closed connection.
                    NotifyClosed(error);
                }
            }
            catch
            {
                NotifyClosed(error);
            }
        }

        private void OnReceiveCallback(System.IAsyncResult asyncResult)
        {
            System.Net.Sockets.SocketError error = System.Net.Sockets.SocketError.Success;
            try
            {
                // Zero bytes read means the peer closed the connection, reported with the error
                // EndReceive gave.
                int len = m_socket.EndReceive(asyncResult,out error);
                if (len > 0)
                {
                    // Only the first len bytes of Buffer hold new data; it must be consumed
                    // before the next BeginReceive reuses it.
                    m_receiveBuffer.Append(len);
                    System.Collections.Generic.List<byte[]> result = m_receiveBuffer.GetPackets();
                    // When GetPackets returns null, OnReceived is skipped but receiving still
                    // continues.
                    if (result != null)
                    {
                        NotifyReceived(result);
                    }
                    // The next receive starts only after OnReceived returns, so receive callbacks
                    // for one client never overlap.
                    StartReceiving();
                }else
                {
                    NotifyClosed(error);
                }
            }
            catch
            {
                NotifyClosed(error);
            }
        }

        private void NotifyConnected(bool bSuccess)
        {
            try
            {
                OnConnected(bSuccess);
            }
            catch{}
        }

        private void NotifyClosed(System.Net.Sockets.SocketError error)
        {
            try
            {
                OnClosed(error);
            }
            catch{}
        }

        private void NotifyReceived(System.Collections.Generic.List<byte[]> data)
        {
            try{
                OnReceived(data);
            }catch{}
        }

        /// <summary>
        /// Called with false when the connect fails, in which case no receive loop starts.
        /// </summary>
        protected abstract void OnConnected(bool bSuccess);
        /// <summary>
        /// May be reached from the receive path, the send path or a failed receive start.
        /// </summary>
        protected abstract void OnClosed(System.Net.Sockets.SocketError error);
        protected abstract void OnReceived(System.Collections.Generic.List<byte[]> data);
    }
}

/*
 * Manages outgoing TCP client connections polled from Unity's Update. Conn starts an async connect
 * whose result is queued from the completion callback. Update drains that queue on the main
 * thread, registers each successful socket under its handle as connection ID and reports through
 * OnConnComplate. Every RecvUpdateInterval seconds, Update selects readable sockets, receives into
 * each connection's BigLinkBuff and hands it to OnRecv. Every frame, Update then flushes pending
 * SendCache data. Send only queues bytes; Close unregisters a connection, raises OnConnDisconnect
 * and disposes its buffers.
 */
using System.Collections.Generic;
using UnityEngine;
using System;
using System.Net;
using System.Net.Sockets;
 
namespace MibeVio {
	internal class NetModel_SelectClient : MonoBehaviour {
		public delegate void onConnComplate (object userData, int userID, bool issuccess);
		public delegate void onConnDisconnect (object userData);
		public delegate void onRecv (object userData, BigLinkBuff buff);

		public onConnComplate OnConnComplate;
		public onConnDisconnect OnConnDisconnect;
		public onRecv OnRecv;

		/// <summary>
		/// Carries connect results from the socket completion callback to Update, which may run on
		/// different threads.
		/// </summary>
		ConcurrentQueue<connInfo> m_ConnQueue = new ConcurrentQueue<connInfo>();
		class connInfo {
			public Socket socket;
			public string ip;
			public int port;
			public bool isSuccess;
			public object userData;
		}

		class ClientInfo {
			public Socket socket;
			public string ip;
			public int port;
			public object UserData;
			public BigLinkBuff recvBuff = new BigLinkBuff (NSSingletonAuto<BuffPool>.Single);
			public SendCache sendCache = new SendCache ();
		}

		/// <summary>
		/// These four collections describe the same connections and must change together; Close
		/// removes from all of them.
		/// </summary>
		Dictionary<Socket, ClientInfo> m_Clients = new Dictionary<Socket, ClientInfo>();
		List<Socket> m_ClientList = new List<Socket>();
		List<ClientInfo> m_InfoList = new List<ClientInfo>();

		/// <summary>
		/// Keyed by socket.Handle.ToInt32(), the ID passed to OnConnComplate and expected by Send
		/// and Close.
		/// </summary>
		Dictionary<int, ClientInfo> m_ClientsIndexByID = new Dictionary<int, ClientInfo>();

		public void Conn (string ip, int port, object userData) {
			Socket socket = new Socket(AddressFamily.InterNetwork, SocketType.Stream, ProtocolType.Tcp);
			SocketAsyncEventArgs socketEventArg = new SocketAsyncEventArgs();
			socketEventArg.RemoteEndPoint = new IPEndPoint(IPAddress.Parse(ip), port);  
			EventHandler<SocketAsyncEventArgs> completed = (sender, e) =>{
				Socket _sender = sender as Socket;
				connInfo i = new connInfo (){ ip = ip, port = port, socket = _sender, userData = userData };
				i.isSuccess = e.SocketError == SocketError.Success && socket.Connected;
				m_ConnQueue.Enqueue (i);
			};
			socketEventArg.Completed += completed;
			// A connect that completes at once raises no Completed event.
			if (!socket.ConnectAsync(socketEventArg)) completed(socket, socketEventArg);
		}

		void Update () {
			for (; !m_ConnQueue.IsEmpty;) {
				connInfo r;
				if (m_ConnQueue.TryDequeue (out r)){
					if(!r.isSuccess) {
						r.socket.Close();
					} else {
						ClientInfo info = new ClientInfo () { socket = r.socket, ip = r.ip, port = r.port, UserData = r.userData }; 
						m_Clients.Add(r.socket, info);
						// Dictionary.Add throws if this ID is already registered.
						m_ClientsIndexByID.Add (r.socket.Handle.ToInt32(), info);
						m_ClientList.Add (r.socket);
						m_InfoList.Add (info);
					}
					if (OnConnComplate != null) {
						// A failed connect reports ID -1, and its socket has already been closed
						// above.
						OnConnComplate (r.userData, r.isSuccess ? r.socket.Handle.ToInt32() : -1, r.isSuccess);
					}
				}
			}
			
			m_RecvLostTime += Time.deltaTime;
			// With RecvUpdateInterval 0.05 and 0.016 s frames, receiving runs on the fourth frame
			// (0.064 ≥ 0.05) and the accumulated time restarts at 0.
			if (m_RecvLostTime >= RecvUpdateInterval) {
				m_RecvLostTime = 0;
				// m_CheckList is shared scratch; with no clients it stays empty and the receive
				// loop does nothing.
				m_CheckList.Clear ();
				if(m_Clients.Count > 0) {
					int listCount=m_ClientList.Count;
					for (int i=0; i<listCount; ++i) {	
						m_CheckList.Add (m_ClientList[i]);
					}
					// A zero timeout does not block; Select leaves only readable sockets in the
					// list.
					Socket.Select (m_CheckList, null, null, 0);
				}

				int selectCount = m_CheckList.Count;
				for(int index=0; index<selectCount; ++index) {
					Socket socket = m_CheckList[index];
					// A Close from OnRecv or an earlier iteration may already have unregistered
					// this socket.
					if(!m_Clients.ContainsKey(socket)) {
						continue;
					}
					ClientInfo info = m_Clients[socket];
					byte [] buff;
					int offset, size;
					// GetRecvBuf exposes free space at the tail, and Append commits the bytes
					// actually received.
					info.recvBuff.GetRecvBuf (out buff, out offset, out size);
					try {
						int recvBytesCount = socket.Receive (buff, offset, size, SocketFlags.None);
						// A receive of zero bytes means the peer shut the connection down, so it
						// is closed.
						if (recvBytesCount > 0) {
							info.recvBuff.Append (recvBytesCount);
							if (OnRecv != null) {
								OnRecv (info.UserData, info.recvBuff);
							}
						} else {
							Close (socket.Handle.ToInt32());
						}
					} catch(Exception e) {
						// The exception is logged only while the socket still reports connected;
						// the connection is closed either way.
						if (socket.Connected) {
							Debug.LogError(e.ToString());
						}
						Close (socket.Handle.ToInt32());
					}
				}
			} 

			// Sockets with pending data are copied out first because Close changes m_InfoList
			// during the loop.
			m_CheckList.Clear();
			int clientCount=m_InfoList.Count;
			for (int i=0; i<clientCount; ++i) {	
				ClientInfo info = m_InfoList[i];
				if(!info.sendCache.ExistContent) {
					continue;
				}
				m_CheckList.Add(info.socket);
			}
			int count = m_CheckList.Count;
			for(int index=0; index<count; ++index) {
				Socket socket = m_CheckList[index];
				if(!m_Clients.ContainsKey(socket)) {
					continue;
				}
				ClientInfo info = m_Clients[socket];
				// False means the socket send threw, so the connection is dropped.
				if (!info.sendCache.Send (info.socket)) {
					Close (info.socket.Handle.ToInt32());
				}
			}
		}

		/// <summary>
		/// Unknown IDs are ignored; bytes are only buffered here and sent on a later Update.
		/// </summary>
		public void Send (int connID, byte[] buff, int offset, int size) {
			if (!m_ClientsIndexByID.ContainsKey (connID)) {
				return;
			}
			ClientInfo info = m_ClientsIndexByID [connID];
			info.sendCache.Add (buff, offset, size);
		}

		public void Close(int connID) {
			if (!m_ClientsIndexByID.ContainsKey (connID)) {
				return;
			}
			ClientInfo nmInfo = m_ClientsIndexByID [connID];
			Socket socket = nmInfo.socket;
			try {
				// Shutdown can throw on a socket that is no longer connected; Close still
				// proceeds.
				socket.Shutdown (SocketShutdown.Both);
			} catch (SocketException) {
			}
			socket.Close ();
			ClientInfo info = m_Clients [socket];
			m_Clients.Remove (nmInfo.socket);
			m_ClientsIndexByID.Remove (connID);
			m_ClientList.Remove (nmInfo.socket);
			m_InfoList.Remove (nmInfo);
			// The handler runs after unregistering but before the connection's buffers are
			// disposed.
			if (OnConnDisconnect != null) {
				OnConnDisconnect (info.UserData);
			}
			info.recvBuff.Dispose();
			info.sendCache.Dispose ();
		}

		void OnDestroy () {
			// Close changes the dictionary, so each pass takes a fresh first key until none
			// remain.
			for (;m_ClientsIndexByID.Count > 0;) {
				var iter = m_ClientsIndexByID.GetEnumerator();
				iter.MoveNext();
				Close (iter.Current.Key);
			}
		}

		/// <summary>
		/// Probes with a zero-byte non-blocking send and restores the original blocking mode in
		/// finally; null gives false.
		/// </summary>
		bool IsSocketConnected(Socket client) {
			if (client == null)
				return false;
			
			bool blockingState = client.Blocking;
			try
			{
				byte[] tmp = new byte[1];
				
				client.Blocking = false;
				client.Send(tmp, 0, 0);
				return true;
			}
			catch (SocketException e)
			{
				// 产生 10035 == WSAEWOULDBLOCK 错误，说明被阻止了，但是还是连接的
				if (e.NativeErrorCode.Equals(10035))
					return true;
				else
				{
					return false;
				}
			}
			finally
			{
				client.Blocking = blockingState;
			}
		}

		List<Socket> m_CheckList = new List<Socket>();
		/// <summary>
		/// Seconds between receive polls, compared with the sum of Time.deltaTime.
		/// </summary>
		public float RecvUpdateInterval;
		float m_RecvLostTime;
	}

	
}

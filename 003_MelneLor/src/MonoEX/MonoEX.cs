/*
 * Networking and scheduling helpers. The TCP server and two TCP clients turn raw bytes into
 * messages with an INMCoder, either in socket callbacks or in polling calls. They put "Conn",
 * "Close" and "Recv" events on a queue, and the public event delegates only fire when the caller
 * drains that queue with Update. Yielder drives IEnumerator routines by hand, and a routine can
 * wait on nested YieldInstruction subclasses. The TimeLine singleton keeps playing Timers sorted
 * by kill time and fires the due ones on Update. UnsafePtrs gathers unmanaged pointers so they can
 * be freed together.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.IO;
using System.Net;
using System.Net.Sockets;
using System.Runtime.InteropServices;
using MibeVio;
using UnityEngine;

namespace MonoEX
{

	/// <summary>
	/// Accepts TCP clients on every local address and tracks them in m_UserManage by uid. Network
	/// activity runs on async callbacks, which only queue events, so Event_Conn, Event_Close and
	/// Event_Recv run inside Update on whichever thread calls it.
	/// </summary>
	public class TcpIPServer : IDisposable
	{
		public delegate void OnConn(ulong uid);

		public delegate void OnClose(ulong uid);

		public delegate void OnRecv(ulong uid, byte[] buff, object[] pm);

		public TcpIPServer.OnClose Event_Close;

		public TcpIPServer.OnRecv Event_Recv;

		public TcpIPServer.OnConn Event_Conn;

		/// <summary>
		/// Holds the same listener as m_Listener_WorkThread. Update and Dispose read this copy and
		/// the async callbacks read the other. Dispose nulls both, so callbacks that arrive later
		/// return at once.
		/// </summary>
		private TcpListener m_Listener_MainThread;

		private TcpListener m_Listener_WorkThread;

		private INMCoder m_NMCoder;

		/// <summary>
		/// Filled by the async callbacks and emptied by Update, which stops when Get returns null.
		/// </summary>
		private SafeList<TcpIPServer.NetThreadEvent> mThreadEvents = new SafeList<TcpIPServer.NetThreadEvent>();

		private SafeUserManage m_UserManage = new SafeUserManage();

		public TcpIPServer(INMCoder nmCoder)
		{
			this.m_NMCoder = nmCoder;
		}

		public void Start(int port)
		{
			this.m_Listener_WorkThread = (this.m_Listener_MainThread = new TcpListener(IPAddress.Any, port));
			this.m_Listener_MainThread.Start();
			// Only one accept is started here. Each HandleTcpClientAccepted starts the next one,
			// so accepting continues until the listener stops or EndAcceptTcpClient fails.
			this.m_Listener_MainThread.BeginAcceptTcpClient(new AsyncCallback(this.HandleTcpClientAccepted), null);
		}

		public void Send(ulong uid, byte[] nm)
		{
			TcpClient clientByUID = this.m_UserManage.GetClientByUID(uid);
			if (clientByUID == null)
			{
				return;
			}
			byte[] array;
			// The coder frames the payload with no extra parameters, and the framed bytes come
			// back in array.
			this.m_NMCoder.Coding(nm, null, out array);
			TcpIPServer.SendStateObject sendStateObject = new TcpIPServer.SendStateObject();
			sendStateObject.buffer = array;
			sendStateObject.client = clientByUID;
			// The state object carries the client so SendDataEnd can finish the write on the same
			// stream.
			clientByUID.GetStream().BeginWrite(array, 0, array.Length, new AsyncCallback(this.SendDataEnd), sendStateObject);
		}

		public void Kick(ulong uid)
		{
			TcpClient clientByUID = this.m_UserManage.GetClientByUID(uid);
			if (clientByUID == null)
			{
				return;
			}
			// Closing makes the pending read in HandleDataReceived end with zero bytes or an
			// exception. That path queues "Close", so Event_Close fires on a later Update, not
			// during this call.
			clientByUID.Close();
		}

		public void Dispose()
		{
			// Stopping first means no new clients arrive. The Update that follows still sees a
			// non-null listener, so the events already queued reach their handlers before the
			// fields are cleared.
			this.m_Listener_MainThread.Stop();
			this.Update();
			this.m_Listener_MainThread = (this.m_Listener_WorkThread = null);
			// Receives the close handler along with the request to remove every remaining user.
			this.m_UserManage.RemoveAll(this.Event_Close);
		}

		/// <summary>
		/// Call this regularly from the thread that owns the handlers. Every queued event is taken
		/// off in one call.
		/// </summary>
		public void Update()
		{
			TcpIPServer.NetThreadEvent netThreadEvent;
			while ((netThreadEvent = this.mThreadEvents.Get()) != null)
			{
				// Once Dispose has cleared the listener, events are still dequeued but thrown
				// away.
				if (this.m_Listener_MainThread == null)
				{
					continue;
				}
				string action;
				switch (action = netThreadEvent.action)
				{
				case "Conn":
					if (this.Event_Conn != null)
					{
						this.Event_Conn(netThreadEvent.uid);
					}
					break;
				case "Close":
					if (this.Event_Close != null)
					{
						this.Event_Close(netThreadEvent.uid);
					}
					break;
				case "Recv":
				{
					TcpIPServer.NetThreadEvent_RecvParam netThreadEvent_RecvParam = (TcpIPServer.NetThreadEvent_RecvParam)netThreadEvent.param;
					object[] @param = netThreadEvent_RecvParam.param;
					byte[] buff = netThreadEvent_RecvParam.buff;
					if (this.Event_Recv != null)
					{
						// An exception from the Recv handler is dropped, and the loop goes on with
						// the next event.
						try
						{
							this.Event_Recv(netThreadEvent.uid, buff, @param);
						}
						catch (Exception)
						{
						}
					}
					break;
				}
				}
			}
		}

		private void SendDataEnd(IAsyncResult ar)
		{
			try
			{
				TcpIPServer.SendStateObject sendStateObject = ar.AsyncState as TcpIPServer.SendStateObject;
				sendStateObject.client.GetStream().EndWrite(ar);
			}
			catch
			{
			}
		}

		/// <summary>
		/// Runs on a callback thread.
		/// </summary>
		private void HandleTcpClientAccepted(IAsyncResult ar)
		{
			// After Dispose this field is null, so the accept chain ends here.
			if (this.m_Listener_WorkThread == null)
			{
				return;
			}
			TcpClient tcpClient;
			try
			{
				tcpClient = this.m_Listener_WorkThread.EndAcceptTcpClient(ar);
			}
			catch (Exception)
			{
				// A failed accept returns without starting another, so the server stops accepting
				// new clients.
				return;
			}
			// Sets the socket's OS receive buffer to 32 KB. This is separate from the state
			// object's own buffer.
			tcpClient.ReceiveBufferSize = 32768;
			SafeUserManage.RecvStateObject recvStateObject = new SafeUserManage.RecvStateObject();
			recvStateObject.client = tcpClient;
			this.m_UserManage.Add(recvStateObject);
			TcpIPServer.NetThreadEvent netThreadEvent = new TcpIPServer.NetThreadEvent();
			netThreadEvent.action = "Conn";
			netThreadEvent.param = null;
			// The uid is read from the state object only after Add has been called.
			netThreadEvent.uid = recvStateObject.uid;
			// "Conn" goes on the queue before reading starts, so it is queued ahead of any "Recv"
			// for this client.
			this.mThreadEvents.Add(netThreadEvent);
			NetworkStream stream = tcpClient.GetStream();
			stream.BeginRead(recvStateObject.buffer, 0, recvStateObject.buffer.Length, new AsyncCallback(this.HandleDataReceived), recvStateObject);
			this.m_Listener_WorkThread.BeginAcceptTcpClient(new AsyncCallback(this.HandleTcpClientAccepted), ar.AsyncState);
		}

		/// <summary>
		/// Reads for one client chain through this callback. Each call handles one read, takes out
		/// every complete message, and then starts the next read.
		/// </summary>
		private void HandleDataReceived(IAsyncResult ar)
		{
			if (this.m_Listener_WorkThread == null)
			{
				return;
			}
			SafeUserManage.RecvStateObject recvStateObject = ar.AsyncState as SafeUserManage.RecvStateObject;
			NetworkStream stream = null;
			int num = 0;
			try
			{
				stream = recvStateObject.client.GetStream();
				num = stream.EndRead(ar);
			}
			catch
			{
				num = 0;
			}
			// Zero bytes means the peer closed the connection, and a failed EndRead is treated the
			// same way. Either way the user is removed, "Close" is queued and no further read is
			// started.
			if (num <= 0)
			{
				this.m_UserManage.Remove(recvStateObject);
				TcpIPServer.NetThreadEvent netThreadEvent = new TcpIPServer.NetThreadEvent();
				netThreadEvent.action = "Close";
				netThreadEvent.param = null;
				netThreadEvent.uid = recvStateObject.uid;
				this.mThreadEvents.Add(netThreadEvent);
				return;
			}
			recvStateObject.buflen += num;
			byte[] array = null;
			object[] array2 = null;
			uint num2;
			// Decoding looks at the unread span, readPos through buflen. It returns true with one
			// message, the number of bytes that message used (num2) and its parameters, so the
			// loop takes out every whole message now in the buffer. A trailing partial message
			// stays put.
			while (this.m_NMCoder.Decoding(recvStateObject.buffer, (uint)recvStateObject.readPos, (uint)(recvStateObject.buflen - recvStateObject.readPos), out array, out num2, out array2))
			{
				recvStateObject.readPos += (int)num2;
				TcpIPServer.NetThreadEvent netThreadEvent2 = new TcpIPServer.NetThreadEvent();
				netThreadEvent2.action = "Recv";
				netThreadEvent2.uid = recvStateObject.uid;
				netThreadEvent2.param = new TcpIPServer.NetThreadEvent_RecvParam
				{
					param = array2,
					buff = array
				};
				this.mThreadEvents.Add(netThreadEvent2);
			}
			// Cut is called before the next read, which resumes at buflen and fills only the free
			// tail of the buffer.
			recvStateObject.Cut();
			stream.BeginRead(recvStateObject.buffer, recvStateObject.buflen, recvStateObject.buffer.Length - recvStateObject.buflen, new AsyncCallback(this.HandleDataReceived), recvStateObject);
		}

		/// <summary>
		/// action is "Conn", "Close" or "Recv". param is null for the first two and a
		/// NetThreadEvent_RecvParam for "Recv".
		/// </summary>
		private class NetThreadEvent
		{
			public string action;

			public ulong uid;

			public object param;
		}

		private struct NetThreadEvent_RecvParam
		{
			public object[] param;

			public byte[] buff;
		}

		private class SendStateObject
		{
			public byte[] buffer;

			public int SendCmpLen;

			public TcpClient client;
		}
	}

	/// <summary>
	/// Yields count times and then ends. With count 3, --count gives 2, 1 and 0, each of which
	/// yields, and then -1 ends the loop. An outer YieldInstruction.MoveNext waiting on it returns
	/// true three times and advances its own routine on the fourth call.
	/// </summary>
	public class WaitForCount : YieldInstruction
	{
		public WaitForCount(int count)
		{
			this.count = count;
			this.routine = this.Count();
		}

		private IEnumerator Count()
		{
			while (--this.count >= 0)
			{
				yield return true;
			}
		}

		private int count;
	}

	/// <summary>
	/// Runs routines by hand. Call ProcessCoroutines each tick to advance every live routine by one
	/// step.
	/// </summary>
	public class Yielder
	{
		public Coroutine StartCoroutine(IEnumerator routine)
		{
			// The routine runs up to its first yield at once, before it is added to the list.
			Coroutine coroutine = new Coroutine(routine);
			coroutine.routine.MoveNext();
			this.coroutines.Add(coroutine);
			return coroutine;
		}

		public void StopCoroutine(Coroutine co)
		{
			// List.Remove removes only the first matching entry.
			if (this.coroutines.Contains(co))
			{
				this.coroutines.Remove(co);
			}
		}

		public bool HasCoroutine
		{
			get
			{
				return this.coroutines.Count > 0;
			}
		}

		/// <summary>
		/// A finished routine is dropped by moving the last entry into its slot, and the index is
		/// not advanced, so the moved routine still runs in this pass. For example, with [A,B,C],
		/// if A finishes the list becomes [C,B] and C runs next at index 0. Routines do not keep
		/// their start order.
		/// </summary>
		public void ProcessCoroutines()
		{
			int num = 0;
			while (num < this.coroutines.Count)
			{
				Coroutine coroutine = this.coroutines[num];
				if (coroutine.MoveNext())
				{
					num++;
				}
				else if (this.coroutines.Count > 1)
				{
					this.coroutines[num] = this.coroutines[this.coroutines.Count - 1];
					this.coroutines.RemoveAt(this.coroutines.Count - 1);
				}
				else
				{
					// The last remaining routine has finished, so the list is emptied and the loop
					// ends.
					this.coroutines.Clear();
					break;
				}
			}
		}

		internal List<Coroutine> coroutines = new List<Coroutine>();
	}

	/// <summary>
	/// Socket client built on Begin/End calls. Connect, send and receive completions run on
	/// callback threads and only queue events. Update raises Event_Conn, Event_Close and Event_Recv
	/// on the caller's thread.
	/// </summary>
	public class TcpIPClientBackUp : IDisposable
	{
		public delegate void OnConn(bool isok);

		public delegate void OnClose();

		public delegate void OnRecv(byte[] buff, object[] pm);

		public TcpIPClientBackUp.OnClose Event_Close;

		public TcpIPClientBackUp.OnRecv Event_Recv;

		public TcpIPClientBackUp.OnConn Event_Conn;

		private SafeList<NetThreadEventBackUp> mThreadEvents = new SafeList<NetThreadEventBackUp>();

		/// <summary>
		/// Points to the same socket as m_NetThreadSocket. Update and Dispose clear this copy, and
		/// the callbacks clear the other one, so each side can tell that the connection is over.
		/// </summary>
		private Socket m_MainThreadSocket;

		private Socket m_NetThreadSocket;

		private INMCoder m_NMCoder;

		private bool m_IsDispose;

		private bool m_ConnOK;

		public TcpIPClientBackUp(INMCoder nmCoder)
		{
			this.m_NMCoder = nmCoder;
		}

		public void Connect(string ip, int port)
		{
			// A second Connect is ignored while a socket exists or after Dispose.
			if (this.m_MainThreadSocket != null || this.m_NetThreadSocket != null || this.m_IsDispose)
			{
				return;
			}
			IPAddress[] hostAddresses = Dns.GetHostAddresses(ip);
			// The socket's address family follows the first resolved address. IPv6 is used only
			// when that first address is IPv6.
			if (hostAddresses.Length > 0 && hostAddresses[0].AddressFamily == AddressFamily.InterNetworkV6)
			{
				this.m_NetThreadSocket = (this.m_MainThreadSocket = new Socket(AddressFamily.InterNetworkV6, SocketType.Stream, ProtocolType.Tcp));
			}
			else
			{
				this.m_NetThreadSocket = (this.m_MainThreadSocket = new Socket(AddressFamily.InterNetwork, SocketType.Stream, ProtocolType.Tcp));
			}
			this.m_MainThreadSocket.BeginConnect(ip, port, new AsyncCallback(this.ConnectCallback), null);
		}

		public void Update()
		{
			NetThreadEventBackUp netThreadEventBackUp;
			while ((netThreadEventBackUp = this.mThreadEvents.Get()) != null)
			{
				if (this.m_MainThreadSocket == null)
				{
					continue;
				}
				string action;
				switch (action = netThreadEventBackUp.action)
				{
				case "Conn":
				{
					// param holds the connect result from ConnectCallback. On failure the socket
					// is closed and cleared, and m_ConnOK stays false.
					bool flag = (bool)netThreadEventBackUp.param;
					if (!flag && this.m_MainThreadSocket != null)
					{
						this.m_MainThreadSocket.Close();
						this.m_MainThreadSocket = null;
					}
					if (flag)
					{
						this.m_ConnOK = true;
					}
					if (this.Event_Conn != null)
					{
						this.Event_Conn(flag);
					}
					break;
				}
				case "Close":
					if (this.m_MainThreadSocket != null)
					{
						this.m_MainThreadSocket.Close();
						this.m_MainThreadSocket = null;
					}
					this.m_ConnOK = false;
					if (this.Event_Close != null)
					{
						this.Event_Close();
					}
					break;
				case "Recv":
				{
					NetThreadEvent_RecvParam netThreadEvent_RecvParam = (NetThreadEvent_RecvParam)netThreadEventBackUp.param;
					object[] @param = netThreadEvent_RecvParam.param;
					byte[] buff = netThreadEvent_RecvParam.buff;
					if (this.Event_Recv != null)
					{
						try
						{
							// An exception from Event_Recv leaves Update. The events still queued
							// stay there for the next Update call.
							this.Event_Recv(buff, @param);
						}
						catch (Exception ex)
						{
							throw ex;
						}
					}
					break;
				}
				}
			}
		}

		public void Send(byte[] buf, object[] inParam)
		{
			// Sending before the "Conn" event has been handled, or after a close, does nothing.
			if (this.m_MainThreadSocket == null || !this.m_ConnOK)
			{
				return;
			}
			byte[] array;
			if (!this.m_NMCoder.Coding(buf, inParam, out array))
			{
				throw new Exception("TcpIPClient Send Coding error!");
			}
			TcpIPClientBackUp.SendStateObject sendStateObject = new TcpIPClientBackUp.SendStateObject();
			sendStateObject.buffer = array;
			this.m_MainThreadSocket.BeginSend(sendStateObject.buffer, 0, sendStateObject.buffer.Length, SocketFlags.None, new AsyncCallback(this.SendCallback), sendStateObject);
		}

		public void Dispose()
		{
			if (this.m_IsDispose)
			{
				return;
			}
			this.m_IsDispose = true;
			this.m_ConnOK = false;
			if (this.m_MainThreadSocket != null)
			{
				this.m_MainThreadSocket.Close();
				this.m_MainThreadSocket = null;
			}
		}

		/// <summary>
		/// Completes one send. A partial send sends the rest. For example, if 60 of 100 bytes went
		/// out, SendCmpLen becomes 60 and the next BeginSend covers offsets 60 to 99. Errors are
		/// ignored, and no event is queued for them.
		/// </summary>
		private void SendCallback(IAsyncResult ar)
		{
			try
			{
				if (this.m_NetThreadSocket == null)
				{
					return;
				}
				TcpIPClientBackUp.SendStateObject sendStateObject = ar.AsyncState as TcpIPClientBackUp.SendStateObject;
				int num = this.m_NetThreadSocket.EndSend(ar);
				if (num > 0)
				{
					sendStateObject.SendCmpLen += num;
					if (sendStateObject.SendCmpLen < sendStateObject.buffer.Length)
					{
						this.m_NetThreadSocket.BeginSend(sendStateObject.buffer, sendStateObject.SendCmpLen, sendStateObject.buffer.Length - sendStateObject.SendCmpLen, SocketFlags.None, new AsyncCallback(this.SendCallback), sendStateObject);
					}
				}
			}
			catch (Exception)
			{
			}
		}

		private void _BeginReceive(TcpIPClientBackUp.RecvStateObject sobj)
		{
			// Receives into the free tail after buflen, so bytes that are not yet decoded stay in
			// front.
			this.m_NetThreadSocket.BeginReceive(sobj.buffer, sobj.buflen, sobj.buffer.Length - sobj.buflen, SocketFlags.None, new AsyncCallback(this.ReceiveCallback), sobj);
		}

		private void ConnectCallback(IAsyncResult ar)
		{
			if (this.m_NetThreadSocket == null)
			{
				return;
			}
			bool flag = true;
			try
			{
				this.m_NetThreadSocket.EndConnect(ar);
			}
			catch (Exception)
			{
				flag = false;
			}
			if (flag)
			{
				// On success receiving starts at once with a fresh 1 MB state object, which is
				// used for the whole connection.
				this._BeginReceive(new TcpIPClientBackUp.RecvStateObject());
			}
			else
			{
				// After a failure this copy is cleared, so ReceiveCallback and SendCallback return
				// early.
				this.m_NetThreadSocket = null;
			}
			NetThreadEventBackUp netThreadEventBackUp = new NetThreadEventBackUp();
			netThreadEventBackUp.action = "Conn";
			netThreadEventBackUp.param = flag;
			this.mThreadEvents.Add(netThreadEventBackUp);
		}

		private void ReceiveCallback(IAsyncResult ar)
		{
			if (this.m_NetThreadSocket == null)
			{
				return;
			}
			bool flag = false;
			TcpIPClientBackUp.RecvStateObject recvStateObject = ar.AsyncState as TcpIPClientBackUp.RecvStateObject;
			try
			{
				// A zero count or an exception marks the connection closed. The net socket is
				// cleared and "Close" is queued, and no further receive starts.
				int num = this.m_NetThreadSocket.EndReceive(ar);
				if (num > 0)
				{
					recvStateObject.buflen += num;
					byte[] array = null;
					object[] array2 = null;
					uint num2;
					// Same decode loop as the server. Each complete message becomes one "Recv"
					// event, and readPos moves past the bytes it used.
					while (this.m_NMCoder.Decoding(recvStateObject.buffer, (uint)recvStateObject.readPos, (uint)(recvStateObject.buflen - recvStateObject.readPos), out array, out num2, out array2))
					{
						recvStateObject.readPos += (int)num2;
						NetThreadEventBackUp netThreadEventBackUp = new NetThreadEventBackUp();
						netThreadEventBackUp.action = "Recv";
						netThreadEventBackUp.param = new NetThreadEvent_RecvParam
						{
							param = array2,
							buff = array
						};
						this.mThreadEvents.Add(netThreadEventBackUp);
					}
					recvStateObject.Cut();
					this._BeginReceive(recvStateObject);
				}
				else
				{
					flag = true;
				}
			}
			catch (Exception ex)
			{
				string text = ex.ToString();
				flag = true;
			}
			if (flag)
			{
				this.m_NetThreadSocket = null;
				NetThreadEventBackUp netThreadEventBackUp2 = new NetThreadEventBackUp();
				netThreadEventBackUp2.action = "Close";
				netThreadEventBackUp2.param = null;
				this.mThreadEvents.Add(netThreadEventBackUp2);
			}
		}

		public bool IsConnd
		{
			get
			{
				return this.m_ConnOK;
			}
		}

		private class RecvStateObject
		{
			public RecvStateObject()
			{
				this.buffer = new byte[1048576];
			}

			/// <summary>
			/// Moves the unread bytes to the start of the buffer. For example, with buflen 10 and
			/// readPos 8, bytes 8 and 9 go to 0 and 1, leaving buflen 2 and readPos 0.
			/// </summary>
			public void Cut()
			{
				if (this.readPos == 0)
				{
					return;
				}
				for (int i = this.readPos; i < this.buflen; i++)
				{
					this.buffer[i - this.readPos] = this.buffer[i];
				}
				this.buflen -= this.readPos;
				this.readPos = 0;
			}

			public const int BufferSize = 1048576;

			public int buflen;

			public int readPos;

			public byte[] buffer;
		}

		private class SendStateObject
		{
			public byte[] buffer;

			public int SendCmpLen;
		}
	}

	/// <summary>
	/// Polled client. Connect blocks until the connection is made. UpdateRev reads and decodes
	/// whatever has arrived, UpdateSend writes the queued messages with blocking sends, and Update
	/// raises the queued events. Nothing here runs on its own thread.
	/// </summary>
	public class TcpIPClient : IDisposable
	{
		public delegate void OnConn(bool isok);

		public delegate void OnClose();

		public delegate void OnRecv(byte[] buff, object[] pm);

		public TcpIPClient.OnClose Event_Close;

		public TcpIPClient.OnRecv Event_Recv;

		public TcpIPClient.OnConn Event_Conn;

		/// <summary>
		/// Used only as the dequeue target in UpdateSend.
		/// </summary>
		private TcpIPClient.SendStateObject sendObj;

		private bool isClosed;

		private ConcurrentQueue<NetThreadEvent> mThreadEvents = new ConcurrentQueue<NetThreadEvent>();

		private Socket m_MainThreadSocket;

		private Socket m_NetThreadSocket;

		private INMCoder m_NMCoder;

		private bool m_IsDispose;

		private bool m_ConnOK;

		/// <summary>
		/// A single 1 MB receive buffer is kept for the client's whole life and used again after a
		/// reconnect.
		/// </summary>
		private TcpIPClient.RecvStateObject revObj = new TcpIPClient.RecvStateObject();

		private ConcurrentQueue<TcpIPClient.SendStateObject> sendQueue = new ConcurrentQueue<TcpIPClient.SendStateObject>();

		public TcpIPClient(INMCoder nmCoder)
		{
			this.m_NMCoder = nmCoder;
		}

		public void Connect(string ip, int port)
		{
			if (this.m_MainThreadSocket != null || this.m_NetThreadSocket != null || this.m_IsDispose)
			{
				return;
			}
			// Host resolution and the connect below both block the calling thread.
			IPAddress[] hostAddresses = Dns.GetHostAddresses(ip);
			if (hostAddresses.Length > 0 && hostAddresses[0].AddressFamily == AddressFamily.InterNetworkV6)
			{
				this.m_NetThreadSocket = (this.m_MainThreadSocket = new Socket(AddressFamily.InterNetworkV6, SocketType.Stream, ProtocolType.Tcp));
				// The IPv6 branch sets a receive timeout, while the IPv4 branch sets a send
				// timeout. Both are 15000 ms.
				this.m_MainThreadSocket.SetSocketOption(SocketOptionLevel.Socket, SocketOptionName.ReceiveTimeout, 15000);
			}
			else
			{
				this.m_NetThreadSocket = (this.m_MainThreadSocket = new Socket(AddressFamily.InterNetwork, SocketType.Stream, ProtocolType.Tcp));
				this.m_MainThreadSocket.SetSocketOption(SocketOptionLevel.Socket, SocketOptionName.SendTimeout, 15000);
			}
			try
			{
                this.m_MainThreadSocket.Connect(ip, port);
                NetThreadEvent netThreadEvent = new NetThreadEvent();
                netThreadEvent.action = "Conn";
                // The "Conn" event carries Connected, and m_ConnOK is set only once Update handles
                // it. Until then UpdateRev and UpdateSend return at once.
                netThreadEvent.param = this.m_MainThreadSocket.Connected;
                mThreadEvents.Enqueue(netThreadEvent);
            }
            catch (System.Net.Sockets.SocketException ex)
            {
                CLog.LogError("Fail to connect server" + ex.ToString());
                // A SocketException clears both socket copies, so Connect may be called again. No
                // "Conn" event is queued.
                this.m_MainThreadSocket.Close();
                this.m_MainThreadSocket = null;
                this.m_NetThreadSocket = null;
            }
		}

		public void UpdateRev()
		{
			this.ReceiveCallback();
		}

		public void UpdateSend()
		{
			// Each dequeued message is sent in full, or dropped after an error, before the next
			// one is taken.
			while (this.sendQueue.TryDequeue(out this.sendObj))
			{
				this.SendCallback(this.sendObj);
			}
		}

		public void Update()
		{
			NetThreadEvent netThreadEvent;
			while (this.mThreadEvents.TryDequeue(out netThreadEvent))
			{
				// After a close has cleared the main socket, queued events are dropped without
				// being handled.
				if (this.m_MainThreadSocket == null)
				{
					continue;
				}
				//消息响应
				switch (netThreadEvent.action)
				{
					case "Conn":
					{
						bool flag = (bool)netThreadEvent.param;
						if (!flag && this.m_MainThreadSocket != null)
						{
							this.m_MainThreadSocket.Close();
							this.m_MainThreadSocket = null;
						}
						if (flag)
						{
							this.m_ConnOK = true;
						}
						if (this.Event_Conn != null)
						{
							this.Event_Conn(flag);
						}
						break;
					}
					case "Close":
						if (this.m_MainThreadSocket != null)
						{
							this.m_MainThreadSocket.Close();
							this.m_MainThreadSocket = null;
						}
						this.m_ConnOK = false;
						if (this.Event_Close != null)
						{
							this.Event_Close();
						}
						break;
					case "Recv":
					{
						NetThreadEvent_RecvParam netThreadEvent_RecvParam = (NetThreadEvent_RecvParam)netThreadEvent.param;
						object[] @param = netThreadEvent_RecvParam.param;
						byte[] buff = netThreadEvent_RecvParam.buff;
						if (this.Event_Recv != null)
						{
							try
							{
								this.Event_Recv(buff, @param);
							}
							catch (Exception ex)
							{
								throw ex;
							}
						}
						break;
					}
				}
			}
		}

		public void Send(byte[] buf, object[] inParam)
		{
			if (this.m_MainThreadSocket == null || !this.m_ConnOK)
			{
				return;
			}
			byte[] array;
			if (!this.m_NMCoder.Coding(buf, inParam, out array))
			{
				throw new Exception("TcpIPClient Send Coding error!");
			}
			if (array == null || array.Length < 5)
			{
				CLog.LogError("Send nmBuff.Length < 5 " + array.Length);
			}
			// The message is only queued here. The bytes go out when UpdateSend runs while
			// m_ConnOK is set.
			TcpIPClient.SendStateObject sendStateObject = new TcpIPClient.SendStateObject();
			sendStateObject.buffer = array;
			this.sendQueue.Enqueue(sendStateObject);
		}

		public void Dispose()
		{
			if (this.m_IsDispose)
			{
				return;
			}
			this.m_IsDispose = true;
			this.m_ConnOK = false;
			if (this.m_MainThreadSocket != null)
			{
				this.m_MainThreadSocket.Close();
				this.m_MainThreadSocket = null;
			}
			// Clearing the queues drops unsent messages and events that were never handled.
			if (sendQueue!=null)
            {
				sendQueue.Clear();
            }
			if(mThreadEvents!=null)
            {
				mThreadEvents.Clear();
            }
		}

		//发送
		private void SendCallback(TcpIPClient.SendStateObject sendObj)
		{
			// Loops with blocking Send until SendCmpLen reaches the buffer length. For example,
			// with 100 bytes where the first call sends 60, the second starts at offset 60 for 40.
			// An error or zero count logs and gives up on this message, and it is not queued
			// again.
			try
			{
				if (this.m_NetThreadSocket == null || !this.m_ConnOK)
				{
					return;
				}
				SocketError socketError = SocketError.SocketError;
				while (true)
				{
					int num = this.m_NetThreadSocket.Send(sendObj.buffer, sendObj.SendCmpLen, sendObj.buffer.Length - sendObj.SendCmpLen, SocketFlags.None, out socketError);
					if (socketError != SocketError.Success)
					{
						CLog.LogError("SendCallback " + socketError);
						break;
					}
					if (num <= 0)
					{
						CLog.LogError("SendCallback bytesRead " + num);
						break;
					}
					sendObj.SendCmpLen += num;
					if (sendObj.SendCmpLen >= sendObj.buffer.Length)
					{
						break;
					}
				}
			}
			catch (Exception ex)
			{
				CLog.LogError("send ex is " + ex.ToString());
			}
		}
		//接受
		private void ReceiveCallback()
		{
			if (this.m_NetThreadSocket == null || !this.m_ConnOK)
			{
				return;
			}
			this.isClosed = false;

			try
			{
				// Poll with a 1 microsecond timeout reports readable when data is waiting or the
				// peer has closed. In the closed case Receive returns 0, which the else branch
				// treats as closed.
				if (this.m_NetThreadSocket != null && this.m_NetThreadSocket.Connected && this.m_NetThreadSocket.Poll(1, SelectMode.SelectRead))
				{
					SocketError socketError = SocketError.SocketError;
					// Receives at most the free space left after buflen in the 1 MB buffer.
					int num = this.m_NetThreadSocket.Receive(this.revObj.buffer, this.revObj.buflen, 1048576 - this.revObj.buflen, SocketFlags.None, out socketError);
					if (socketError == SocketError.Success && num > 0)
					{
						if (num <= 1048576 - this.revObj.buflen)
						{
							this.revObj.buflen += num;
							byte[] array = null;
							object[] array2 = null;
							uint num2;
							// Takes out every complete message, one "Recv" event each. A partial
							// message waits for more bytes.
							while (this.m_NMCoder.Decoding(this.revObj.buffer, (uint)this.revObj.readPos, (uint)(this.revObj.buflen - this.revObj.readPos), out array, out num2, out array2))
							{
								this.revObj.readPos += (int)num2;
								NetThreadEvent netThreadEvent = new NetThreadEvent();
								netThreadEvent.action = "Recv";
								netThreadEvent.param = new NetThreadEvent_RecvParam
								{
									param = array2,
									buff = array
								};
								this.mThreadEvents.Enqueue(netThreadEvent);
							}
							this.revObj.Cut();
						}
					}
					else
					{
						this.isClosed = true;
						CLog.LogError("Update  Receive is err " + socketError.ToString());
					}
				}
				else if (this.m_NetThreadSocket == null || !this.m_NetThreadSocket.Connected)
				{
					this.isClosed = true;
					CLog.LogError("Update  Exception is m_NetThreadSocket != null " + this.m_NetThreadSocket.Connected);
				}
			}
			catch (Exception ex)
			{
				CLog.LogError("Update  Exception is  " + ex.ToString());
				this.isClosed = true;
			}


		
			if (this.isClosed)
			{
				CLog.LogError("isClosed  ");
				// Clearing the net socket stops further polling and sending. Update then closes
				// the main socket, clears m_ConnOK and raises Event_Close.
				this.m_NetThreadSocket = null;
				NetThreadEvent netThreadEvent2 = new NetThreadEvent();
				netThreadEvent2.action = "Close";
				netThreadEvent2.param = null;
				this.mThreadEvents.Enqueue(netThreadEvent2);
			}
		}

		public bool IsConnd
		{
			get
			{
				return this.m_ConnOK;
			}
		}

		private class RecvStateObject
		{
			public RecvStateObject()
			{
				this.buffer = new byte[1048576];
			}

			/// <summary>
			/// Buffer.BlockCopy handles the overlapping source and destination. For example, with
			/// buflen 10 and readPos 8, two bytes move to the front, leaving buflen 2 and readPos
			/// 0.
			/// </summary>
			public void Cut()
			{
				if (this.readPos == 0)
				{
					return;
				}
				Buffer.BlockCopy(this.buffer, this.readPos, this.buffer, 0, this.buflen - this.readPos);
				this.buflen -= this.readPos;
				this.readPos = 0;
			}

			public const int BufferSize = 1048576;//1024 * 1024 = 1024 KB = 1 MB

			public int buflen;

			public int readPos;

			public byte[] buffer;
		}

		private class SendStateObject
		{
			public byte[] buffer;

			public int SendCmpLen;
		}
	}

	/// <summary>
	/// Collects unmanaged pointers and frees them with Marshal.FreeHGlobal on Dispose. Only
	/// pointers from AllocHGlobal belong here.
	/// </summary>
	public class UnsafePtrs : IDisposable
	{
		public UnsafePtrs()
		{
		}

		public void Add(IntPtr ptr)
		{
			this.m_ptrs.Add(ptr);
		}

		public void Add(IntPtr[] ptrArray)
		{
			foreach (IntPtr item in ptrArray)
			{
				this.m_ptrs.Add(item);
			}
		}

		public void Dispose()
		{
			foreach (IntPtr hglobal in this.m_ptrs)
			{
				Marshal.FreeHGlobal(hglobal);
			}
			// After clearing, a second Dispose frees nothing.
			this.m_ptrs.Clear();
		}

		/// <summary>
		/// A HashSet, so a pointer added twice is stored and freed once.
		/// </summary>
		private HashSet<IntPtr> m_ptrs = new HashSet<IntPtr>();
	}

	/// <summary>
	/// A countdown that starts paused, because the enum's default is paused. Play registers it with
	/// TimeLine, and TimeLine.Update calls its completion callback and then Kill once TickCount
	/// passes m_killTime.
	/// </summary>
	public class Timer
	{
		public Timer(float live)
		{
			this.m_live = live;
		}

		public Timer Pause()
		{
			if (this.m_state != Timer.STATE.played)
			{
				return this;
			}
			// Unregistering must happen before m_killTime changes, because TimeLine finds the
			// timer's list by its kill time.
			TimeLine.Single._UnListenTimer(this);
			this.m_state = Timer.STATE.paused;
			// Keeps the time left. For example, live 5 played at tick 10 gives kill time 15, and
			// pausing at tick 12 leaves m_live at 3, clamped at 0 if overdue.
			this.m_live = (float)(this.m_killTime - TimeLine.Single.TickCount);
			if (this.m_live < 0f)
			{
				this.m_live = 0f;
			}
			return this;
		}

		public Timer Play()
		{
			if (this.m_state != Timer.STATE.paused)
			{
				return this;
			}
			// The kill time is set before registering, since TimeLine uses it as the key.
			this.m_killTime = TimeLine.Single.TickCount + (double)this.m_live;
			TimeLine.Single._ListenTimer(this);
			this.m_state = Timer.STATE.played;
			return this;
		}

		public void Kill()
		{
			if (this.m_state == Timer.STATE.killd)
			{
				return;
			}
			TimeLine.Single._ListenTimer(this);
			this.m_state = Timer.STATE.killd;
			// The kill callback fires after the state changes, so IsKilld is already true inside
			// it.
			this._CallOnKill();
		}

		public bool IsKilld
		{
			get
			{
				return this.m_state == Timer.STATE.killd;
			}
		}

		public Timer.STATE state
		{
			get
			{
				return this.m_state;
			}
		}

		/// <summary>
		/// Replaces any earlier callback and returns this so calls can be chained. OnKill works the
		/// same way.
		/// </summary>
		public Timer OnComplete(TimerCallback callBack)
		{
			this.m_OnComplete = callBack;
			return this;
		}

		public Timer OnKill(TimerCallback callBack)
		{
			this.m_OnKill = callBack;
			return this;
		}

		internal void _CallOnComplete()
		{
			// A killed timer never raises completion. TimeLine calls this before Kill, so a timer
			// that runs out gets completion first and then the kill callback.
			if (!this.IsKilld && this.m_OnComplete != null)
			{
				this.m_OnComplete();
			}
		}

		internal double _KillTime
		{
			get
			{
				return this.m_killTime;
			}
		}

		private void _CallOnKill()
		{
			if (this.m_OnKill != null)
			{
				this.m_OnKill();
			}
		}

		private TimerCallback m_OnKill;

		private TimerCallback m_OnComplete;

		private float m_live;

		private double m_killTime;

		private Timer.STATE m_state;
            
		public enum STATE
		{
			paused,
			played,
			killd
		}
	}

	/// <summary>
	/// Base for waits inside Yielder routines. The constructor is internal, so subclasses come only
	/// from this assembly.
	/// </summary>
	public class YieldInstruction
	{
		internal YieldInstruction()
		{
		}

		/// <summary>
		/// If the routine's current value is a nested YieldInstruction, that one is advanced first.
		/// This routine moves on only after the nested one reports it is finished. Otherwise this
		/// routine is simply advanced. Returns false once this routine has ended.
		/// </summary>
		internal bool MoveNext()
		{
			YieldInstruction yieldInstruction = this.routine.Current as YieldInstruction;
			if (yieldInstruction != null)
			{
				if (yieldInstruction.MoveNext())
				{
					return true;
				}
				if (this.routine.MoveNext())
				{
					return true;
				}
				return false;
			}
			else
			{
				if (this.routine.MoveNext())
				{
					return true;
				}
				return false;
			}
		}

		internal IEnumerator routine;
	}

	public class WaitForTimeWaitForSeconds : YieldInstruction
	{
		public WaitForTimeWaitForSeconds(float seconds)
		{
			this.routine = this.Wait(seconds);
		}

		/// <summary>
		/// The end time is worked out on the first MoveNext, when the iterator body starts, not at
		/// construction. It uses wall-clock DateTime.Now.
		/// </summary>
		private IEnumerator Wait(float seconds)
		{
			DateTime endTime = DateTime.Now.AddSeconds((double)seconds);
			while (DateTime.Now < endTime)
			{
				yield return null;
			}
		}
	}

	public class TempBuff
	{
		public TempBuff()
		{
		}
	}

	/// <summary>
	/// Schedules every playing Timer by its absolute kill time in seconds.
	/// </summary>
	public class TimeLine : SingletonAuto<TimeLine>
	{
		public TimeLine()
		{
		}

		public double TickCount
		{
			get
			{
				// Seconds since this instance was created, from m_originTime.
				return (DateTime.Now - this.m_originTime).TotalSeconds;
			}
		}

		public void Update()
		{
			// Fires due groups one at a time until the earliest kill time is later than the
			// current TickCount.
			while (this.DoOnce(this.TickCount))
			{
			}
		}

		internal void _ListenTimer(Timer timer)
		{
			// The handle set keeps a timer from being registered twice. Timers with exactly the
			// same kill time share one list.
			if (this.m_ActivatedTimerHandles.Contains(timer))
			{
				return;
			}
			this.m_ActivatedTimerHandles.Add(timer);
			double key = timer._KillTime;
			if (!this.m_ActivatedTimers.ContainsKey(key))
			{
				this.m_ActivatedTimers.Add(key, new List<Timer>());
			}
			this.m_ActivatedTimers[key].Add(timer);
		}

		internal void _UnListenTimer(Timer timer)
		{
			if (!this.m_ActivatedTimerHandles.Contains(timer))
			{
				return;
			}
			this.m_ActivatedTimerHandles.Remove(timer);
			double key = timer._KillTime;
			List<Timer> list = this.m_ActivatedTimers[key];
			list.Remove(timer);
			if (list.Count < 1)
			{
				this.m_ActivatedTimers.Remove(key);
			}
		}

		/// <summary>
		/// SortedDictionary enumerates keys in ascending order, so the first entry is the earliest
		/// kill time. For example, with groups at 3.0 and 5.0 and t=4, the 3.0 group fires and true
		/// is returned. The next call sees 5.0 &gt; 4 and returns false.
		/// </summary>
		private bool DoOnce(double t)
		{
			if (this.m_ActivatedTimers.Count == 0)
			{
				return false;
			}
			SortedDictionary<double, List<Timer>>.Enumerator enumerator = this.m_ActivatedTimers.GetEnumerator();
			enumerator.MoveNext();
			if (enumerator.Current.Key > t)
			{
				return false;
			}
			List<Timer> value = enumerator.Current.Value;
			// The group is removed before its callbacks run. A callback that plays a timer with
			// the same kill time gets a new list rather than changing the one being looped over.
			this.m_ActivatedTimers.Remove(enumerator.Current.Key);
			for (int i = 0; i < value.Count; i++)
			{
				this.m_ActivatedTimerHandles.Remove(value[i]);
				value[i]._CallOnComplete();
				value[i].Kill();
			}
			return true;
		}

		private DateTime m_originTime = DateTime.Now;

		private SortedDictionary<double, List<Timer>> m_ActivatedTimers = new SortedDictionary<double, List<Timer>>();

		private HashSet<Timer> m_ActivatedTimerHandles = new HashSet<Timer>();
	}
}

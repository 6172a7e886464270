/*
 * Buffers outgoing bytes in a chain of pooled LinkBuffs. Add copies data in across as many links
 * as needed. Send(socket) sends whole front links until one is only partly sent or the send
 * throws; that link goes back to the front, so the next call resumes from it. Send(clients,
 * connID) instead moves all buffered bytes into that connection's own queue.
 */
using System;
using System.Collections.Generic;
namespace MibeVio {
	class SendCache : IDisposable {
		BigLinkBuff sendBuff = MemoryManage.Create(new BigLinkBuff (NSSingletonAuto<BuffPool>.Single));
		public void Dispose () {
			sendBuff.Dispose();
		}

		public void Add (byte[] buff, int offset, int size) {
			for(;;) {
				byte [] recvBuff;
				int sendOffset, sendSize;
				sendBuff.GetRecvBuf (out recvBuff, out sendOffset, out sendSize);
				// Each pass copies at most the free tail space GetRecvBuf reports; a size of 0
				// still runs one pass copying nothing.
				int cpSize = Math.Min (size, sendSize);
				Array.Copy (buff, offset, recvBuff, sendOffset, cpSize);
				sendBuff.Append (cpSize);
				offset += cpSize;
				size -= cpSize;
				if (size == 0) {
					break;
				}
			}
		}
		public bool Send (System.Net.Sockets.Socket socket) {
			for(;;) {
				LinkBuff sendBuffLink = sendBuff.DetachFront ();
				if (sendBuffLink == null) {
					break;
				}
				int offset, size;
				sendBuffLink.GetReadBuf (out offset, out size);
				if (size > 0) {
					int sendSize;
					try {
						sendSize = socket.Send (sendBuffLink.GetBuf (), offset, size , System.Net.Sockets.SocketFlags.None);
					} catch(Exception) {
						sendBuff.LinkToFront (sendBuffLink);
						return false;
					}
					if (sendSize == size) {
						NSSingletonAuto<BuffPool>.Single.Remove (sendBuffLink);
						continue;
					} else {
						// Partial send: marks the sent bytes as used and stops, so the remainder
						// is retried on the next call.
						sendBuffLink._UseBuf (sendSize);
						sendBuff.LinkToFront (sendBuffLink);
						return true;
					}
				} else {
					NSSingletonAuto<BuffPool>.Single.Remove (sendBuffLink);	
				}

			}
			return true;
		}
		public void Send (NetModel_SelectClient clients, int connID) {
			for(;;) {
				LinkBuff sendBuffLink = sendBuff.DetachFront ();
				if (sendBuffLink == null) {
					break;
				}
				int offset, size;
				sendBuffLink.GetReadBuf (out offset, out size);
				if (size > 0) {
					clients.Send (connID, sendBuffLink.GetBuf(), offset, size);
				}
				// clients.Send copies the bytes into that connection's SendCache, so each link can
				// return to the pool at once.
				NSSingletonAuto<BuffPool>.Single.Remove (sendBuffLink);
			}
		}
		public bool ExistContent {
			get {
				return sendBuff.ExistContent;
			}
		}
	}
}

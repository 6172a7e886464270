/*
 * Contract for a node client. Six events, soft disconnect, disconnect, connect, soft connect,
 * binary received and destroy, each have a pair of AddEvent and RemoveEvent methods for their
 * callback type, and a handler is removed with the method of the same event. Send takes a byte
 * buffer with a flag byte and a uint lid; Close and ResultTimeout are the other calls.
 */
namespace MonoEX
{
	public interface IQKNodeClient
	{
		void AddEvent_SoftDisconnected(QKNodeClient.CB_SoftDisconnected callBack);

		void AddEvent_Disconnected(QKNodeClient.CB_Disconnected callBack);

		void AddEvent_Conn(QKNodeClient.CB_Conn callBack);

		void AddEvent_SoftConn(QKNodeClient.CB_SoftConn callBack);

		void AddEvent_RecvBin(QKNodeClient.CB_RecvBin callBack);

		void AddEvent_Destroy(QKNodeClient.CB_Destroy callBack);

		void RemoveEvent_SoftDisconnected(QKNodeClient.CB_SoftDisconnected callBack);

		void RemoveEvent_Disconnected(QKNodeClient.CB_Disconnected callBack);

		void RemoveEvent_Conn(QKNodeClient.CB_Conn callBack);

		void RemoveEvent_SoftConn(QKNodeClient.CB_SoftConn callBack);

		void RemoveEvent_RecvBin(QKNodeClient.CB_RecvBin callBack);

		void RemoveEvent_Destroy(QKNodeClient.CB_Destroy callBack);

		void ResultTimeout();

		void Close();

		void Send(byte[] msg, byte flag, uint lid);
	}
}

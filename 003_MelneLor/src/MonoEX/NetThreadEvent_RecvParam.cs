/*
 * A received byte buffer paired with an object parameter array.
 */
namespace MonoEX
{
	internal struct NetThreadEvent_RecvParam
	{
		public byte[] buff;
		public object[] param;
	}
}

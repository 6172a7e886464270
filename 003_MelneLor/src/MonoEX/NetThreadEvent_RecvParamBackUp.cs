/*
 * Same shape as NetThreadEvent_RecvParam: a byte buffer and an object array.
 */
namespace MonoEX
{
	internal struct NetThreadEvent_RecvParamBackUp
	{
		public byte[] buff;
		public object[] param;
	}
}

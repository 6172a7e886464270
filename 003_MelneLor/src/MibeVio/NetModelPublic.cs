/*
 * Static shared buffers: a 1 MiB receive area and a 4-byte scratch array.
 */
namespace MibeVio {
	class NetModelPublic {
		public static byte[] RecvBuff = MemoryManage.Create<byte[]> (new byte[1024*1024]);
		public static int RecvBuffLen = 0;

		public static byte [] TempBuff4 = MemoryManage.Create(new byte [4]);
	}

}

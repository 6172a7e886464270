/*
 * Helpers that copy between native memory and managed arrays, and convert string arrays to and
 * from UTF-8 bytes. Native data comes in as raw pointers plus counts, and the outgoing conversion
 * allocates unmanaged memory.
 */
using System;
using System.Text;
using System.Runtime.InteropServices;

namespace MonoEX
{
	public class C2Mono
	{
		/// <summary>
		/// bytePtr points to arraySize buffer pointers and byteLenPtr to arraySize int lengths with
		/// matching indices. Each buffer is copied into its own array, and a length of 0 yields an
		/// empty array.
		/// </summary>
		public static byte[][] ToByteArray2(int arraySize, IntPtr bytePtr, IntPtr byteLenPtr) {
            
			int[] byteLens = new int[arraySize];
			IntPtr[] ptrPtrs = new IntPtr[arraySize];
			if (arraySize > 0) {
				Marshal.Copy (byteLenPtr, byteLens, 0, arraySize);
				Marshal.Copy (bytePtr, ptrPtrs, 0, arraySize);
			}
			byte[][] rets = new byte[arraySize][];
			for (int i = 0; i < arraySize; i++) {
				int byteLen = byteLens [i];
				IntPtr bIntPtr = ptrPtrs [i];
				rets [i] = new byte[byteLen];
				if (byteLen > 0) {
					Marshal.Copy (bIntPtr, rets [i], 0, byteLen);
				}
			}
			return rets;
        }

		public static byte[] ToByteArray(int arraySize, IntPtr bytePtr) {
			byte[] ret = new byte[arraySize];
			if (arraySize > 0) {
				Marshal.Copy (bytePtr, ret, 0, arraySize);
			}
			return ret;
		}

		public static byte[][] StringArray2Bytes(string[] v) {
			int inSize = v.Length;
			byte[][] data = new byte[inSize][];
			for (int i = 0; i < inSize; i++) {
				data [i] = Encoding.UTF8.GetBytes (v [i]);
			}
			return data;
		}

		public static string[] Bytes2StringArray(byte[][] v) {
			int outSize = v.Length;
			string[] data = new string[outSize];
			for (int i = 0; i < outSize; i++) {
				data [i] = Encoding.UTF8.GetString (v [i]);
			}
			return data;
		}

		/// <summary>
		/// Each array is copied into a new Marshal.AllocHGlobal block. The caller owns the returned
		/// pointers and must free each one with Marshal.FreeHGlobal.
		/// </summary>
		public static IntPtr[] unsafe_Byte22Ptr(byte[][] v) 
		{
			int num = v.Length;
			IntPtr[] ptrPtrs = new IntPtr[num];

			for (int i = 0; i < num; i++) 
			{
				int byteLen = v [i].Length;
				ptrPtrs [i] = Marshal.AllocHGlobal(byteLen);
				Marshal.Copy (v [i], 0, ptrPtrs [i], byteLen);
			}

			return ptrPtrs;

		}
      
    }
}

/*
 * Encodes a buffer together with parameters, and decodes a slice of a buffer, reporting the bytes
 * used and the parameters it read.
 */
namespace MonoEX
{
	public interface INMCoder
	{
		bool Coding(byte[] inbuff, object[] inParam, out byte[] outbuff);

		bool Decoding(byte[] inbuff, uint inbuffOffset, uint inbuffLen, out byte[] outbuff, out uint usedLen, out object[] outParam);
	}
}

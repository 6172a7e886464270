/*
 * Message encodings: json is 1 and bin is 2; no member is 0.
 */
namespace MonoEX
{
	public enum NMType : int
	{
		json = 1,
		bin = 2,
	}
}

/*
 * Bit flag constants 1 and 2, which can be combined with OR into one int.
 */
namespace LuaInterface
{
	public static class ToLuaFlags
	{
		public const int INDEX_ERROR = 1;
		public const int USE_INT64 = 2;
	}
}

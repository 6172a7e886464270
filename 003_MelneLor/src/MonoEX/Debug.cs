/*
 * Sends log messages to a static handler that can be replaced; with no handler set, messages are
 * dropped.
 */
namespace MonoEX
{
	public class Debug
	{
		public delegate void LogoutDelegate (LOG_TYPE lgtp, string msg);

		public static LogoutDelegate LogoutHandle = null;

		public static void Logout (LOG_TYPE lgtp, string msg)
		{
			if (LogoutHandle != null) {
				LogoutHandle (lgtp, msg);
			}
		}
	}
}

/*
 * Holds device model, name, type, OS name, unique ID and memory sizes.
 */
namespace QKSDKUtils
{
	public class TerminalInfo
	{
		public string DeviceModel = string.Empty;
		public string DeviceName = string.Empty;
		public string DeviceType = string.Empty;
		/// <summary>
		/// Memory sizes are kept as text, not numbers.
		/// </summary>
		public string OSMemorySize = string.Empty;
		public string OSName = string.Empty;
		public string DeviceUniqueId = string.Empty;
		public string GraphicsMemorySize = string.Empty;
	}
}

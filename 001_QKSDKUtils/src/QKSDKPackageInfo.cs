/*
 * Holds a package's name, application name, version, MD5 and signature as strings.
 */
namespace QKSDKUtils
{
	public class QKSDKPackageInfo
	{
		public string PackageName = string.Empty;
		public string ApplicationName = string.Empty;
		public string PackageVersion = string.Empty;
		public string PackageMd5 = string.Empty;
		public string PackageSign = string.Empty;
	}
	
}

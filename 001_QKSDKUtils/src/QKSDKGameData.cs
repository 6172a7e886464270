/*
 * Holds one game role's server, identity, level and VIP level for a user.
 */
using System;

namespace QKSDKUtils
{
	public class QKSDKGameData
	{

		public string ServerId = string.Empty;
		public string ServerName = string.Empty;
		public string RoleId = string.Empty;
		public string RoleName = string.Empty;
		public string RoleHead = string.Empty;
		public int Level = 0;
		public int VipLevel = 0;
		/// <summary>
		/// Windows file time (100-ns ticks since 1601 UTC), taken from the local clock when the
		/// object is built.
		/// </summary>
		public long RoleCreateTime = DateTime.Now.ToFileTime();

	}
}

/*
 * Account record for a user: identity, login and registration details, token, and a list of
 * per-server game role data.
 */
using System;
using System.Collections.Generic;

namespace QKSDKUtils
{
	public class QKSDKUser
	{
		/// <summary>
		/// 用户账号信息
		/// </summary>
		public string		UserId = string.Empty;
		public string		Account = string.Empty;

        public string       FromType = string.Empty;		
		public int			GuestMode = 0;
		public int			RealAuth = 0;
		/// <summary>
		/// The three time fields default to the local clock at construction, stored as Windows file
		/// time.
		/// </summary>
		public long			LastLoginTime = DateTime.Now.ToFileTime();
		public string		LastLoginIP = string.Empty;
		public string		LastLoginZone = string.Empty;
		public string		PhoneNum = string.Empty;
		public long			RegistTime = DateTime.Now.ToFileTime();
		public long			Birthday = DateTime.Now.ToFileTime(); 
		public string		Token = string.Empty;
		/// <summary>
		/// 游戏信息列表
		/// </summary>
		public List<QKSDKGameData> GameData = new List<QKSDKGameData>();
	}
	
}

/*
 * Helpers that turn strings into UTF-8 bytes, Base64 text, lowercase hex MD5 digests, and
 * whole-second Unix timestamps.
 */
using System;
using System.Security.Cryptography;
using System.Text;

namespace QKSDKUtils
{
	public static class CConvert
	{
		public static byte[] ToBytes(string str) {
			return UTF8Encoding.UTF8.GetBytes(str);
		}
		
		public static string ToString(byte[] data) {
			return UTF8Encoding.UTF8.GetString(data);
		}
		
		public static string ToBase64String(string source) {
			return System.Convert.ToBase64String(UTF8Encoding.UTF8.GetBytes(source));
		}
		
		public static string FromBase64String(string encodeString) {
			return UTF8Encoding.UTF8.GetString(System.Convert.FromBase64String(encodeString));
		}
		
		public static string ToMd5String(this string str) {
			return ToMd5String(UTF8Encoding.UTF8.GetBytes(str));
		}
		
		/// <summary>
		/// The 16-byte digest is written two lowercase hex digits per byte ("x2"), giving a
		/// 32-character string.
		/// </summary>
		public static string ToMd5String(this byte[] Bytes) {
			using (var MD5 = new MD5CryptoServiceProvider ()) {
				var Result = MD5.ComputeHash (Bytes);
				var ResultStringBuilder = new StringBuilder ();
				for (int i = 0; i < Result.Length; i++) {
					ResultStringBuilder.Append(Result[i].ToString("x2"));
				}
				return ResultStringBuilder.ToString ();
			}
		}
		
		/// <summary>
		/// The epoch is converted as UTC to local time, so 'now' should be local. In UTC+8 the
		/// epoch becomes 08:00 local, and the result still counts seconds since the UTC epoch. The
		/// int cast drops fractional seconds.
		/// </summary>
		public static int ToUnixTime( DateTime now) {
			return (int)(now - TimeZone.CurrentTimeZone.ToLocalTime (new DateTime (1970, 1, 1, 0, 0, 0)))
				.TotalSeconds;
		}
	}
}

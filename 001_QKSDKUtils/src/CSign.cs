/*
 * Builds a signature over a string dictionary. It copies the pairs to a list, sorts them by key,
 * joins them as key=value with '&', and appends the security code. The result goes to a pluggable
 * CISignMethod that computes the final signature.
 */
using System;
using System.Collections.Generic;
using System.Security.Cryptography;
using System.Text;
namespace QKSDKUtils
{
	public interface CISignMethod
	{
		string Sign (string str);
	}
	
	public static class CSign
	{
		/// <summary>
		/// Example: {b:"2", a:"1"} with code "K" gives the source "a=1&amp;b=2&amp;K" before
		/// signing.
		/// </summary>
		public static string NewSign (Dictionary<string,string> param, string secrityCode, CISignMethod signMethod)
		{
			List<KeyValuePair<string, string>> paramList = BuildList (param);
			paramList.Sort (Sort0);
			string srcString = BuildSignSource (paramList, secrityCode);
			return signMethod.Sign (srcString);
		}

		static string BuildSignSource (List<KeyValuePair<string, string>> param, string secrityCode)
		{
			var signSource = new System.Text.StringBuilder ();
			
			foreach (var kv in param) {
				if (signSource.Length > 0) {
					signSource.Append ("&");
				}
				
				signSource.Append (string.Format ("{0}={1}", kv.Key, kv.Value));
			}
			
			// This is appended even when there are no parameters, so an empty dictionary yields
			// "&K". Keys and values are written without escaping.
			signSource.Append (string.Format ("&{0}", secrityCode));
			
			return signSource.ToString ();			
		}
		
		static List<KeyValuePair<string,string>> BuildList (Dictionary<string,string> param)
		{
			var result = new List<KeyValuePair<string, string>> ();
			
			foreach (var kv in param) {
				result.Add (new KeyValuePair<string,string> (kv.Key, kv.Value));
			}

			return result;
		}
		
		/// <summary>
		/// Uses culture-sensitive string.Compare, so the key order follows the current culture
		/// rather than ordinal order.
		/// </summary>
		static int Sort0 (KeyValuePair<string, string> arg0, KeyValuePair<string, string> arg1)
		{
			return string.Compare (arg0.Key, arg1.Key);
		}

	}
	
}

/*
 * Encrypts and decrypts strings with AES in CBC mode, using a key built from the UTF-8 bytes of a
 * string. Ciphertext travels as Base64 text. Both methods share one static initialization vector,
 * so only text encrypted here with the same key can be read back by Dencrypt.
 */
using System;
using System.Text;
using System.Security.Cryptography;

namespace QKSDKUtils
{
	public static class CAES
	{
		/// <summary>
		/// Sixteen bytes to match Rijndael's default 128-bit block; built once and reused by every
		/// call.
		/// </summary>
		private static byte[] mAESIV = InitIv(16);
		public static string Encrypt(string encryptKey, string bizContent)
		{
			//对称算法，加密和解密使用同一个密钥
			byte[] bKey = System.Text.Encoding.UTF8.GetBytes (encryptKey);
			byte[] bContent = System.Text.Encoding.UTF8.GetBytes (bizContent);
			RijndaelManaged rDel = new RijndaelManaged ();
			// The UTF-8 key must come to 16, 24 or 32 bytes, or setting Key throws.
			rDel.Key = bKey;
			rDel.Mode = CipherMode.CBC;
			rDel.Padding = PaddingMode.PKCS7;
			rDel.IV = mAESIV;
			// PKCS7 always pads to a whole block: "abc" (3 bytes) becomes 16 bytes of ciphertext,
			// then 24 Base64 characters.
			var encrptValue = rDel.CreateEncryptor().TransformFinalBlock(bContent, 0, bContent.Length);
			return Convert.ToBase64String(encrptValue);
		}
		
		public static string Dencrypt(string encryptKey, string bizContent) {//解密
			byte[] bKey = System.Text.Encoding.UTF8.GetBytes (encryptKey);
			byte[] bIn = Convert.FromBase64String(bizContent);
			RijndaelManaged rDel = new RijndaelManaged();
			rDel.Key = bKey;
			rDel.Mode = CipherMode.CBC;
			// With no padding mode, the decoded input must be a whole number of 16-byte blocks.
			rDel.Padding = PaddingMode.None;
			rDel.IV = mAESIV;
			byte[] resultArray = rDel.CreateDecryptor(rDel.Key,rDel.IV).TransformFinalBlock(bIn, 0, bIn.Length);
			
			return System.Text.Encoding.UTF8.GetString(resultArray);
		}

		/// <summary>
		/// 用0填充的初始化向量 
		/// </summary>
		/// <param name="blockSize"></param>
		/// <returns></returns>
		static byte[] InitIv(int blockSize) {
			byte[] iv = new byte[blockSize];
			for (int i = 0; i < blockSize; i++) {
				iv [i] = 0;
			}
			return iv;
		}
	}
}

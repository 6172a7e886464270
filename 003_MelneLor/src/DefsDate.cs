/*
 * Holds static helpers for bundle data. bundleJudge checks whether bytes lack the "Unity" header.
 * SupDecToStream decrypts the start of a byte array in place, using a 32-character key derived
 * through GetSubString. Dncrykey computes that key once and caches it.
 */
using System;
using System.IO;
using System.Security.Cryptography;
using System.Text;
using System.Text.RegularExpressions;

/// <summary>
/// 公用类
/// </summary>
public class DefsDate
{
    static string crykey = "<encryption-key>";
    /// <summary>
    /// Used as the AES IV, so it must stay 16 bytes long, matching Rijndael's default block size.
    /// </summary>
    static byte[] Keys = { 0x00, 0x00, 0x00, 0x00, 0x00, 0x00, 0x00, 0x00, 0x00, 0x00, 0x00, 0x00, 0x00, 0x00, 0x00, 0x00 };
    static string dncrykey = string.Empty;

    /// <summary>
    /// Computed lazily: the first 32 characters of crykey, padded with spaces to exactly 32, so the
    /// UTF-8 key is 32 bytes when the characters are ASCII. Once set it is never empty again, so it
    /// is computed only once.
    /// </summary>
    private static string Dncrykey
    {
        get
        {
            if (dncrykey == string.Empty)
            {
                dncrykey = GetSubString(crykey, 0, 32, string.Empty);
                dncrykey = dncrykey.PadRight(32, ' ');
            }
            return dncrykey;
        }
    }

    
	/// <summary>
	/// 要提出判断的Unity3d包在什么地方读取bundle的情况
	/// </summary>
	public static bool bundleJudge ( byte[] InputFile )
	{
		// 小于5个字节肯定是错误的
		if ( InputFile.Length < 5 )
		{
			return false;
			
		}
		
		// 不是以"Unity"开始的字样时返回true
		if ( InputFile[0] != 'U' || InputFile[1] != 'n' || InputFile[2] != 'i' || InputFile[3] != 't' || InputFile[4] != 'y' )
		{
			return true;
		}
		
		return false;
		
	}


    /// <summary>
    /// 用密钥Keys解密信息包body的前1024字节，结果写回原数组
    /// </summary>
    /// <param name="inout_InputFile">body</param>
    /// <returns>解密成功返回true,解密失败返回false</returns>
    public static bool SupDecToStream(byte[] inout_InputFile)
    {
        try
        {
            // Decryption reads through the whole array as ciphertext, and the plaintext is then
            // written back over the same array.
            using (MemoryStream ms = MemoryManage.Create<MemoryStream>(new MemoryStream(inout_InputFile)))
            {
                using (RijndaelManaged aes = MemoryManage.Create<RijndaelManaged>(new RijndaelManaged()))
                {
                    aes.Key = Encoding.UTF8.GetBytes(Dncrykey);
                    aes.IV = Keys;
                    ICryptoTransform tf = aes.CreateDecryptor();

                    using (CryptoStream cs = MemoryManage.Create<CryptoStream>(new CryptoStream(ms, tf, CryptoStreamMode.Read)))
                    {
                        // Only the first min(length, 1024) decrypted bytes are copied back, so for
                        // a 500-byte array, bytes 0 to 499 are replaced.
                        int byteCount = Math.Min(inout_InputFile.Length, 1024);
                        byte[] temp = new byte[1024];
                        cs.Read(temp, 0, byteCount);

                        Buffer.BlockCopy(temp, 0, inout_InputFile, 0, byteCount);
                    }
                }
            }
        }
        catch
        {
            // Any exception, such as bad padding or the wrong key size, is reported as false, and
            // the array may then have been left unchanged.
            return false;
        } 
		return true;
    }

    /// <summary>
    /// 以字节为单位截取子字符串
    /// </summary>
    /// <param name="sourceString">原始字符串</param>
    /// <param name="startIndex">开始索引（注意：一个汉字的长度为2）</param>
    /// <param name="length">截取长度</param>
    /// <param name="tailString">用于替换的字符串</param>
    /// <returns>返回截取后的新字符串</returns>
    private static string GetSubString(string sourceString, int startIndex, int length, string tailString)
    {

        string myResultString = sourceString; //返回值
        // If either character range matches, the string is sliced by characters, not bytes, and is
        // clamped to the string's end.
        if (Regex.IsMatch(sourceString, "[\u0800-\u4e00]+") //日语
            || Regex.IsMatch(sourceString, "[\uac00-\ud7a3]+")) //韩语
        {
            if (startIndex >= sourceString.Length)
            {
                return string.Empty;
            }
            else
                return sourceString.Substring(startIndex,
                    ((length + startIndex) > sourceString.Length) ? (sourceString.Length - startIndex) : length);
        }
        if (length <= 0)
        {
            return string.Empty;
        }
        // The string's bytes in the platform default encoding. Bytes above 127 are counted as
        // parts of two-byte characters.
        byte[] bytesSource = Encoding.Default.GetBytes(sourceString);

        if (bytesSource.Length > startIndex)
        {
            int endIndex = bytesSource.Length;

            if (bytesSource.Length > (startIndex + length))
            {
                endIndex = length + startIndex;

            }
            else
            {   //当字符串长度大于起始位置
                // When the requested length would run past the end, it is shortened to the bytes
                // that remain and no tail is added.
                length = bytesSource.Length - startIndex;
                tailString = "";
            }

            int[] anResultFlag = MemoryManage.Create<int[]>(new int[length]);
            int nFlag = 0;

            for (int i = startIndex; i < endIndex; i++)
            {

                // nFlag cycles 1, 2, 1, 2 through a run of high bytes, so 1 marks the first byte
                // of a two-byte character. For the bytes A, 0x81, 0x82 the flags are 0, 1, 2.
                if (bytesSource[i] > 127)
                {
                    nFlag++;
                    if (nFlag == 3)
                    {
                        nFlag = 1;
                    }
                }
                else
                {
                    nFlag = 0;
                }

                anResultFlag[i] = nFlag;
            }

            // If the cut ends on the first byte of a two-byte character, one more byte is taken so
            // that the character is not split.
            if ((bytesSource[endIndex - 1] > 127) && (anResultFlag[length - 1] == 1))
            {
                length = length + 1;
            }

            byte[] bsResult = MemoryManage.Create<byte[]>(new byte[length]);
            Array.Copy(bytesSource, startIndex, bsResult, 0, length);

            myResultString = Encoding.Default.GetString(bsResult);
            myResultString += tailString;
        }
        else myResultString = string.Empty;

        return myResultString;
    }
}

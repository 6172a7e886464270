/*
 * Converts text to and from a GZip-compressed Base64 string using SharpZipLib. GZipCompressString
 * turns the text into UTF-8 bytes, runs Compress and encodes the result as Base64.
 * GZipDecompressString reverses those steps through Decompress. Null or empty input returns an
 * empty string in both directions.
 */
using System;
using System.IO;
using System.IO.Compression;
using System.Text;
using ICSharpCode.SharpZipLib.GZip;
/**
 * Gzip压缩解压工具类
 */
public class CGZipUtil
{
    /** 
    * 压缩数据 
    */
    public static string GZipCompressString(string rawString)
    {
        if (string.IsNullOrEmpty(rawString) || rawString.Length == 0)
        {
            return string.Empty;
        }
        //第一步：将字符串转换为字节数组
        byte[] rawData = System.Text.Encoding.UTF8.GetBytes(rawString.ToString());
        byte[] zippedData = Compress(rawData);
        //第三步：将压缩后的字节数组再转换为字符串
        return Convert.ToBase64String(zippedData);

    }

    /** 
     * GZip压缩 
     * **/
    public static byte[] Compress(byte[] rawData)
    {
        MemoryStream ms = MemoryManage.Create<MemoryStream>(new MemoryStream());

        GZipOutputStream compressedzipStream = MemoryManage.Create<GZipOutputStream>(new GZipOutputStream(ms));
        compressedzipStream.Write(rawData, 0, rawData.Length);
        // Closing the GZip stream writes the remaining compressed data and trailer into ms, so
        // ToArray before this would give an incomplete stream; MemoryStream.ToArray still works
        // after the stream is closed.
        compressedzipStream.Close();

        return ms.ToArray();
    }

    /** 
     * 解压缩string 
     * **/
    public static string GZipDecompressString(string zippedString)
    {
        if (string.IsNullOrEmpty(zippedString) || zippedString.Length == 0)
        {
            return string.Empty;
        }
        //第一步：将字符串转换为字节数组
        byte[] zippedData = System.Convert.FromBase64String(zippedString);
        return (System.Text.Encoding.UTF8.GetString(Decompress(zippedData)));
    }

    /// <summary> 
    /// ZIP解压 
    /// </summary> 
    /// <param name="zippedData">解压文件流</param> 
    /// <returns></returns> 
    public static byte[] Decompress(byte[] zippedData)
    {
        GZipInputStream ms = MemoryManage.Create<GZipInputStream>(new GZipInputStream(new MemoryStream(zippedData)));

        MemoryStream outBuffer = MemoryManage.Create<MemoryStream>(new MemoryStream());
        int block;
        byte[] buffer = new byte[4096];
        // Copies in 4096-byte blocks until Read returns 0, so the decompressed size need not be
        // known in advance.
        while ((block = ms.Read(buffer, 0, buffer.Length)) != 0)
        {
            outBuffer.Write(buffer, 0, block);
        }

        return outBuffer.ToArray();
    }
}

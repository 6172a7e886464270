/*
 * Appends a byte array to the file at a given path, creating the file if needed, and logs a debug
 * message when the write throws.
 */
using System.IO;

public static class LogWriteManager
{
    public static void WriteBytes(string path, byte[] _Bytes)
    {
        FileStream fs = new FileStream(path, FileMode.Append, FileAccess.Write);
		try
		{
			fs.Write(_Bytes, 0, _Bytes.Length);
			fs.Close();
		}
        catch(System.Exception ex) {
			CLog.LogDebugFormat("写文件{0}失败:{1}", path, ex.ToString());
        }
	}
}

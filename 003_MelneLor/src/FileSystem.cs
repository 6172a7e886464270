/*
 * Resolves the storage roots for the client and builds file paths and WWW URLs from them.
 * InitSystemPath must run first: it sets the writable root, turns the read-only streaming-assets
 * root into a URL and creates the folders that BuildPath and the writers rely on. Writers stage
 * content in a ".temp" file and move it over the target. Readers return null or an empty string
 * when nothing is found. LoadPacket picks a package source in order of priority: a download the
 * downloader knows, then a local downloaded copy, then the bundled copy.
 */
using UnityEngine;
using System;
using System.IO;

public class FileSystem
{
    /// <summary>
    /// SysNLBuff has no case in BuildPath, so it returns the sub path unchanged.
    /// </summary>
    public enum PathType
    {
        Net = 0, // 网络路径
        Dyn = 1, // 持久化下载
        Normal = 2,
        SysNLBuff = 3,
    }
    /// <summary>
    /// All roots start empty; BuildPath with Net before SetNetPath gives "/pack_res/name".
    /// </summary>
    private static string mNetPath = string.Empty;
    private static string mDynPath = string.Empty;
    private static string mNormalPath = string.Empty;
    public static string DynPath { get { return mDynPath; } }
    public static string NormalPath { get { return mNormalPath; } }

    public static void InitSystemPath()
    {
        // Mobile and other platforms keep Unity's persistent data path as the writable root.
        mDynPath = Application.persistentDataPath;
        if (Application.platform == RuntimePlatform.WindowsEditor || Application.platform == RuntimePlatform.WindowsPlayer || Application.platform == RuntimePlatform.OSXEditor || Application.platform == RuntimePlatform.OSXPlayer)
        {
            string exDataPath = Application.streamingAssetsPath;
            // Both separators are checked because editor paths may use either;
            // "C:/Game/Data/StreamingAssets" becomes "C:/Game/Data/PersistentData", a sibling
            // folder.
            int pos1 = exDataPath.LastIndexOf('/');
            int pos2 = exDataPath.LastIndexOf('\\');
            int pos = Math.Max(pos1, pos2);
            mDynPath = exDataPath.Substring(0, pos) + "/PersistentData";
        }

        // Creates the folders that the Dyn paths and the WriteFile overloads write into, since
        // FileStream does not create missing folders.
        string path = string.Format("{0}/pack_res", mDynPath);
        if (!Directory.Exists(path)) Directory.CreateDirectory(path);

        path = string.Format("{0}/pack_script", mDynPath);
        if (!Directory.Exists(path)) Directory.CreateDirectory(path);

        path = string.Format("{0}/Temp", mDynPath);
        if (!Directory.Exists(path)) Directory.CreateDirectory(path);




        mNormalPath = Application.streamingAssetsPath;
        // Normal paths are read through WWW, so they are turned into file URLs. On WebGL and
        // Android, streamingAssetsPath is already a URL.
        if (Application.platform != RuntimePlatform.WebGLPlayer && Application.platform != RuntimePlatform.Android)
            mNormalPath = BuildLocalWWWUrl(mNormalPath);
        Debug.LogFormat("DynPath:{0}  NormalPath:{1}", mDynPath, mNormalPath);
    }

    public static void SetNetPath(string netPath)
    {
        mNetPath = netPath;
    }
    public static bool FileExist(string subPath)
    {
        return File.Exists(string.Format("{0}/{1}", DynPath, subPath));
    }
    public static bool FileExist(PackType packType, string resName, PathType pathType)
    {
        return File.Exists(BuildPath(resName, pathType, packType));
    }

    /// <summary>
    /// Example: ("ui.ab", Dyn, Res) gives "&lt;dyn&gt;/pack_res/ui.ab", and Script swaps in
    /// "pack_script".
    /// </summary>
    public static string BuildPath(string subPath, PathType pathType, PackType packType = PackType.Res)
    {
        switch (packType)
        {
            case PackType.Res:
                switch (pathType)
                {
                    case PathType.Dyn:
                        return string.Format("{0}/pack_res/{1}", mDynPath, subPath);
                    case PathType.Net:
                        return string.Format("{0}/pack_res/{1}", mNetPath, subPath);
                    case PathType.Normal:
                        return string.Format("{0}/pack_res/{1}", mNormalPath, subPath);
                }
                break;
            case PackType.Script:
                switch (pathType)
                {
                    case PathType.Dyn:
                        return string.Format("{0}/pack_script/{1}", mDynPath, subPath);
                    case PathType.Net:
                        return string.Format("{0}/pack_script/{1}", mNetPath, subPath);
                    case PathType.Normal:
                        return string.Format("{0}/pack_script/{1}", mNormalPath, subPath);
                }
                break;
            // DLL paths exist only for the Normal root; any other root falls through to the return
            // below.
            case PackType.DLL: 
                if (pathType == PathType.Normal)
                { 
                    CLog.LogError("path is " + string.Format("{0}/bin/Data/Managed/{1}", mNormalPath, subPath));
                    return string.Format("{0}/bin/Data/Managed/{1}", mNormalPath, subPath); 
                } 
                break;
        }
        // Unmatched pack and path pairs return the sub path unchanged, which callers then use as
        // is.
        return subPath;
    }
      

    /// <summary>
    /// Picks an encoding from a byte-order mark. Anything without EF BB, FE FF or FF FE at the
    /// start gets the platform default.
    /// </summary>
    public static System.Text.Encoding GetEncoding(byte[] buffer)
    {
        // Needs at least 3 bytes and a first byte of 0xEF or above; any other buffer is logged as
        // an error and gets the default encoding.
        if (buffer.Length > 2 && buffer[0] >= 0xEF)
        {
            if (buffer[0] == 0xEF && buffer[1] == 0xBB)
                return System.Text.Encoding.UTF8;
            else if (buffer[0] == 0xFE && buffer[1] == 0xFF)
                return System.Text.Encoding.BigEndianUnicode;
            else if (buffer[0] == 0xFF && buffer[1] == 0xFE)
                return System.Text.Encoding.Unicode;
            return System.Text.Encoding.Default;
        }
        CLog.LogError("GetEncoding buffer.Length  < 2 || buffer[0] < 0xEF");
        return System.Text.Encoding.Default;
    }
    public static void CreateFolder(string subPath)
    {
        string absPath = string.Format("{0}/{1}", DynPath, subPath);
        if (!Directory.Exists(absPath))
            Directory.CreateDirectory(absPath);
    }

    /// <summary>
    /// The end result is always an empty folder, created even when nothing existed before.
    /// </summary>
    public static void DeleteFolder(string subPath)
    {
        string absPath = string.Format("{0}/{1}", DynPath, subPath);
        if (Directory.Exists(absPath))
            Directory.Delete(absPath, true);
        Directory.CreateDirectory(absPath);
    }

    public static void DeleteFile(string subPath)
    {
        string absPath = string.Format("{0}/{1}", DynPath, subPath);
        if (File.Exists(absPath))
            File.Delete(absPath);
    }

    /// <summary>
    /// Writes content to "&lt;dyn&gt;/&lt;subPath&gt;" through a staged ".temp" file, returning
    /// true only after the move succeeds.
    /// </summary>
    public static bool WriteFile(string subPath, byte[] content)
    {
        if (content == null)
        {
            CLog.LogError("WriteFile is err " + subPath);
            return false;
        }
        string absPath = string.Format("{0}/{1}", DynPath, subPath);
        // Staging in a ".temp" file keeps the old file in place until the write has fully
        // completed.
        string tempPath = string.Format("{0}/{1}.temp", DynPath, subPath);
        if (File.Exists(tempPath))
            File.Delete(tempPath);

        using (FileStream io = new FileStream(tempPath, FileMode.Create))
        {
            if (io == null)
            {
                CLog.LogError("WriteFile io == null absPath:" + tempPath);
                return false;
            }

            try
            {
                io.Write(content, 0, content.Length);
                io.Flush();
                io.Close();

                // File.Move fails when the target exists, so the old file is deleted first.
                if (File.Exists(absPath))
                    File.Delete(absPath);
                
                File.Move(tempPath, absPath);
                return true;
            }
            catch (Exception exp)
            {
                Debug.LogErrorFormat("写文件{0}失败:{1}", tempPath, exp.ToString());
            }
            finally
            {
                if (io != null)
                    io.Close();
            }
        }

        return false;
    }

    /// <summary>
    /// Returns null on any exception, such as a missing file.
    /// </summary>
    public static Texture2D LoadFile(string filePath, int _width, int _height)
    {
        try
        {
            Texture2D _tmpTexture = new Texture2D(_width, _height);
            byte[] fileData = File.ReadAllBytes(filePath);

            if (fileData == null)
            {
                CLog.LogError("Texture2D LoadFile is err " + filePath);
                return _tmpTexture;
            }

            // LoadImage resizes the texture to the image's own size, so _width and _height are
            // only the starting size.
            _tmpTexture.LoadImage(fileData);
            return _tmpTexture;
        }
        catch
        {
            return null;
        }
    }

    /// <summary>
    /// filePath is used as given, not under the writable root. Errors are logged, not thrown.
    /// </summary>
    public static void OutFile(string filePath, Texture2D _JPG)
    {
        try
        {
            byte[] fileData = _JPG.EncodeToJPG();
            if (fileData == null)
            {
                CLog.LogError("OutFile is err " + filePath);
                return;
            }
            File.WriteAllBytes(filePath, fileData);
        }
        catch (Exception exp)
        {
            Debug.LogErrorFormat("写文件{0}失败:{1}", filePath, exp.ToString());
        }
    }
    /// <summary>
    /// Writes only the first fileLength bytes of content, using the same temp-then-move steps.
    /// </summary>
    public static bool WriteFile(string subPath, byte[] content, int fileLength)
    {
        string absPath = string.Format("{0}/{1}", DynPath, subPath);
        string tempPath = string.Format("{0}/{1}.temp", DynPath, subPath);
        if (content == null)
        {
            CLog.LogError("WriteFile absPath is err "+ tempPath);
            return false;
        }

        if (File.Exists(tempPath))
            File.Delete(tempPath);

        using (FileStream io = new FileStream(tempPath, FileMode.Create))
        {
            if (io == null)
            {
                CLog.LogError("WriteFile io == null absPath  is " + tempPath);
                return false;
            }

            try
            {
                // A fileLength larger than content.Length makes Write throw, which the catch logs
                // before the method returns false.
                io.Write(content, 0, fileLength);
                io.Flush();
                io.Close();

                if (File.Exists(absPath))
                    File.Delete(absPath);

                File.Move(tempPath, absPath);
                return true;
            }
            catch (Exception exp)
            {
                Debug.LogErrorFormat("写文件{0}失败:{1}", tempPath, exp.ToString());
            }
            finally
            {
                if (io != null)
                    io.Close();
            }
        }

        return false;
    }

    /// <summary>
    /// Writes into the pack folder for packType under the writable root.
    /// </summary>
    public static bool WriteFile(string resName, byte[] content, PackType packType)
    {
        string absPath = BuildPath(resName + ".temp", PathType.Dyn, packType);
        // Removes the 5-character ".temp" suffix: "<dyn>/pack_res/a.ab.temp" becomes
        // "<dyn>/pack_res/a.ab".
        string absNewPath = absPath.Substring(0, absPath.Length - 5);

        if (content == null)
        {
            CLog.LogError("WriteFile absPath Dyn is err " + absPath);
            return false;
        }

        if (File.Exists(absPath))
            File.Delete(absPath);

        using (FileStream io = new FileStream(absPath, FileMode.Create))
        {
            if (io == null)
            {
                CLog.LogError("WriteFile io == null absPath dyn" + absPath);
                return false;
            }

            try
            {
                io.Write(content, 0, content.Length);
                io.Flush();
                io.Close();

                if (File.Exists(absNewPath))
                    File.Delete(absNewPath);

                File.Move(absPath, absNewPath);
                return true;
            }
            catch (Exception exp)
            {
                Debug.LogErrorFormat("写文件{0}失败:{1}", absPath, exp.ToString());
            }
            finally
            {
                if (io != null)
                    io.Close();
            }
        }

        return false;
    }

    /// <summary>
    /// Reads a whole file under the writable root, returning null if it is missing or the read
    /// fails.
    /// </summary>
    public static byte[] ReadFile(string subPath)
    {
        string absPath = string.Format("{0}/{1}", DynPath, subPath);
        if (string.IsNullOrEmpty(absPath)) return null;
        if (!File.Exists(absPath)) return null;

        using (FileStream io = new FileStream(absPath, FileMode.Open))
        {
            if (io == null)
            {
                CLog.LogError("ReadFile io == null " + absPath);
                return null;
            }
            try
            {
                // The buffer is sized to the full file length and handed to MemoryManage.Create,
                // and a null result counts as failure.
                byte[] buff = MemoryManage.Create<byte[]>(new byte[io.Length]);

                if (buff == null)
                {
                    CLog.LogError("ReadFile buff == null " + absPath);
                    return null;
                }
                io.Read(buff, 0, buff.Length);
                io.Close();
                return buff;
            }
            catch (System.Exception exp)
            {
                Debug.LogErrorFormat("读取文件{0}失败:{1}", absPath, exp.ToString());
            }
            finally
            {
                if (io != null)
                    io.Close();
            }
        }

        return null;
    }

    /// <summary>
    /// Returns an empty string when the file is missing or unreadable, and decodes the bytes with
    /// the encoding GetEncoding picks from the first bytes.
    /// </summary>
    public static string ReadText(string subPath)
    {
        byte[] buffer = ReadFile(subPath);
        if (buffer != null)
        {
            System.Text.Encoding eCode = GetEncoding(buffer);
            return eCode.GetString(buffer);
        }
        return string.Empty;
    }

    /// <summary>
    /// Starts loading the package and returns which root it came from, so the caller knows whether
    /// a download or a local copy was used.
    /// </summary>
    public static PathType LoadPacket(PackType packType, string name, Action<WWW> onFinish, Action<float> onProgress)
    {
        string url = BuildPath(name, PathType.Net, packType);
        // Net wins only when the downloader already knows the URL, not merely because a net root
        // is set.
        if (CFileDownload.ContainUrl(url))
        {
            CFileDownload.Start(url, onFinish, onProgress, true);
            return PathType.Net;
        }

        url = BuildPath(name, PathType.Dyn, packType);
        if (name == "Assembly-CSharp.dll")
        {
            CLog.LogError("url " + url);
        }
        // Dyn is a plain file path, so it must be turned into a file URL before the downloader
        // uses it.
        if (File.Exists(url))
        {
            if (name == "Assembly-CSharp.dll")
            {
                CLog.LogError("url File.Exists" + url);
            }
            url = BuildLocalWWWUrl(url);
            CFileDownload.Start(url, onFinish, onProgress, true);
            return PathType.Dyn;
        }
        if (name == "Assembly-CSharp.dll")
        {
            CLog.LogError("url File not  Exists" + url);
        }
        // Normal paths are already URLs, since InitSystemPath converted the root, so no conversion
        // is needed here.
        url = BuildPath(name, PathType.Normal, packType);
        if (name == "Assembly-CSharp.dll")
        {
            CLog.LogError("url File not  Exists new url " + url);
        }
        CFileDownload.Start(url, onFinish, onProgress, true);
        return PathType.Normal;
    }

    /// <summary>
    /// Prefixes a local path for WWW; other platforms get the path back unchanged.
    /// </summary>
    public static string BuildLocalWWWUrl(string path)
    {
        switch (Application.platform)
        {
            case RuntimePlatform.WindowsPlayer:
            case RuntimePlatform.WindowsEditor:
                return string.Format("file:///{0}", path);
            case RuntimePlatform.OSXPlayer:
            case RuntimePlatform.OSXEditor:
            case RuntimePlatform.Android:
            case RuntimePlatform.IPhonePlayer:
            case RuntimePlatform.WebGLPlayer:
                return string.Format("file://{0}", path);
            default:
                return path;
        }
    }
}

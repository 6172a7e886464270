/*
 * Records button clicks and other log text into a crash.txt file under the persistent data path,
 * keeps that file near mLines lines, and uploads it as base64 over HTTP. Writes do nothing while
 * IsNeedWrite is false, and the path stays empty until Start has run. A new file begins with a
 * device info header, which trimming keeps. Requests go into a shared static list that Update
 * polls; finished ones get their callbacks and are released. A successful upload deletes the file,
 * and so does quitting the app, so the next write starts a new file with a new header.
 */
using UnityEngine;
using System.Collections.Generic;
using System.IO;
using System;
using System.Text;
using System.Net.NetworkInformation;

public class LogCommitOnClick : MonoBehaviour
{

    /// <summary>
    /// Empty until Start sets it.
    /// </summary>
    private static string path = string.Empty;

    //是否需要写日志
    public static bool IsNeedWrite = false;
    private static string m_address = "http://crash-report.example:80/UserInterface/CrashReport.aspx";
    /// <summary>
    /// Line limit checked before each append; the new entry is added after trimming, so the file
    /// can go past this count by the lines in that entry.
    /// </summary>
    public static int mLines = 100;

    /// <summary>
    /// Static and shared by every instance; a request's callback only runs when the Update of an
    /// active instance polls it.
    /// </summary>
    private static readonly List<HttpRequest> mRequests = new List<HttpRequest>();

    private void Start()
    {
        path = Application.persistentDataPath + "/crash.txt";
    }

    private void OnApplicationQuit()
    {
        CLog.LogError("OnApplicationQuit");
        DeleteLogsFile();
    }

    public static string Url
    {
        get { return m_address; }
        set { m_address = value; }
    }

    /// <summary>
    /// 写按钮日志
    /// </summary>
    /// <param name="go"></param>
    public static void WriteButtonLogs2File(GameObject go)
    {
        //如果不需要写日志，直接return
        if (!IsNeedWrite) return;

        string contentString = string.Empty;

        //文件不存在，写设备信息
        if (!File.Exists(path)) 
        {
            contentString += GetDeviceInfo();
        }
        string content = "Time：{0} UserId：{1} ServerId：{2} Operation：{3}";
        string time = System.DateTime.Now.ToString();
        string userID = QKSDK.SDKInstance.GameData.RoleId;
        string serverID = QKSDK.SDKInstance.GameData.ServerId;
        // The object needs a parent transform; the label joins both names, as in Panel/OkButton.
        string name = go.transform.parent.gameObject.name + "/" + go.name;
        contentString += string.Format(content, time, userID, serverID, name);
        Write2File(path, contentString);
    }


    /// <summary>
    /// 写其他日志（异常，crash等日志）
    /// </summary>
    /// <param name="LogString">日志内容</param>
    public static void WriteOtherLogs2File(string LogString) 
    {
        //如果不需要写日志，直接return
        if (!IsNeedWrite) return;

        string contentString = string.Empty;

        //文件不存在，写设备信息
        if (!File.Exists(path))
        {
            contentString += GetDeviceInfo();
        }

        contentString += LogString;
        Write2File(path, contentString);
    }

    /// <summary>
    /// 获取设备信息
    /// </summary>
    /// <returns></returns>
    private static string GetDeviceInfo()
    {
        string deviceInfo = string.Empty;
        if (QKSDK.SDKInstance.Terminal != null)
        {
            // The header is six lines: this divider, four device lines and a closing divider,
            // which is the block Write2File keeps when it trims.
            deviceInfo = "------------------------------设备信息--------------------------------------------------------------\r\n";

            string content = "DeviceModel：{0} \r\nDeviceName：{1} \r\nOSMemorySize：{2} \r\nOSName：{3}\r\n";
            string deviceModel = QKSDK.SDKInstance.Terminal.DeviceModel;
            string deviceName = QKSDK.SDKInstance.Terminal.DeviceName;
            string OSMemorySize = QKSDK.SDKInstance.Terminal.OSMemorySize + "M";
            string OSName = QKSDK.SDKInstance.Terminal.OSName;
            deviceInfo += string.Format(content, deviceModel, deviceName, OSMemorySize, OSName);
            deviceInfo += "------------------------------操作日志-------------------------------------------------------------\r\n";
        }

        return deviceInfo;
    }

    /// <summary>
    /// 写到文件
    /// </summary>
    /// <param name="path">路径</param>
    /// <param name="contentString"></param>
    private static void Write2File(string path, string contentString)
    {
        if (File.Exists(path))
        {
            string[] oldLines = File.ReadAllLines(path, Encoding.UTF8);
            CLog.LogError("oldLines.Length: " + oldLines.Length);

            // Example: 110 old lines with mLines 100 gives 10, so 10 lines are removed.
            int need_delete_line = oldLines.Length - mLines;
            if (need_delete_line > 0)
            {
                //实际行数比预计行数多
                string[] newLines = new string[mLines];

                int index = 0;
                for (int i = 0; i < oldLines.Length; i++)
                {
                    if ((i >= 0 && i < 6) ||
                        (i > 6 + need_delete_line - 1))
                    {
                        newLines[index++] = oldLines[i];
                    }
                }

                // The file is recreated from the kept lines before the new entry is appended
                // below.
                DeleteLogsFile();

                FileStream fs = new FileStream(path, FileMode.Create, FileAccess.Write);
                StreamWriter sw = new StreamWriter(fs);
                CLog.LogError("newLines.Length: " + newLines.Length);
                for (int i = 0; i < newLines.Length; i++)
                {
                    try
                    {
                        sw.WriteLine(newLines[i]);
                    }
                    catch (Exception e)
                    {
                        Debug.LogErrorFormat("写文件{0}失败:{1}", path, e.ToString());
                    }
                }
                sw.Close();
                fs.Close();
            }
        }
        // Append mode creates the file if it is missing, so the first write and writes after a
        // delete both work here.
        using (FileStream io = new FileStream(path, FileMode.Append, FileAccess.Write))
        {
            if (io == null)
            {
                CLog.LogError("WriteFile io == null absPath:" + path);
                return;
            }
            try
            {

                StreamWriter sw = new StreamWriter(io);
                sw.WriteLine(contentString);
                //关闭此文件 
                sw.Close();
            }
            catch (Exception e)
            {
                Debug.LogErrorFormat("写文件{0}失败:{1}", path, e.ToString());
            }
            finally
            {
                if (null != io)
                {
                    io.Close();
                }
            }
        }
    }

    private static void DeleteLogsFile()
    {
        if (File.Exists(path))
        {
            File.Delete(path);
            CLog.LogError("delete success file: " + path);
        }
    }

    /// <summary>
    /// 上传文件
    /// </summary>
    public static void Post()
    {
        if (File.Exists(path))
        {
            FileUpload(path);
        }
        else
        {
            CLog.LogError("not found file: " + path);
        }
    }


    private static void FileUpload(object m_fileNamePath)
    {
        try
        {
            FileStream fs = new FileStream(m_fileNamePath.ToString(), FileMode.Open, FileAccess.Read);
            // Reads the whole file into memory; the body sent is the UTF-8 bytes of its base64
            // text.
            byte[] bytes = new byte[(int)fs.Length];
            fs.Read(bytes, 0, (int)(fs.Length));
            fs.Close();
            string base64String = Convert.ToBase64String(bytes);
            byte[] postBytes = Encoding.UTF8.GetBytes(base64String);
            Send(Url, postBytes, (HttpRequestFinish));
        }
        catch (Exception e)
        {
            CLog.LogError("FileUpload" + e.ToString());
        }
    }

    private static void HttpRequestFinish(HttpRequest request)
    {
        // An empty Error counts as success; only then is the local file deleted, so a failed
        // upload keeps the logs for a later Post.
        if (!string.IsNullOrEmpty(request.Error))
        {
            CLog.Log(String.Format("Send Field Code:{0}", request.Error));
        }
        else
        {
            CLog.Log(String.Format("Send Success Code:{0}", request.Error));
            DeleteLogsFile();
        }
    }

    public static void Send(string url, OnHttpRequestFinish onFinish)
    {
        // A null body is passed on to the HttpRequest constructor unchanged.
        Send(url, null, onFinish);
    }

    public static void Send(string url, byte[] data, OnHttpRequestFinish onFinish)
    {
        HttpRequest request = MemoryManage.Create<HttpRequest>(new HttpRequest(url, data));
        request.AddListener(onFinish);

        Send(request);
    }

    public static void Send(HttpRequest request)
    {
        // Added to the list only after Send is called; Update then watches it until it has
        // finished.
        request.Send();
        mRequests.Add(request);
    }

    void Update()
    {

        if (mRequests.Count > 0)
        {
            // Walks backwards so RemoveAt does not shift entries that have not been checked yet.
            for (int i = mRequests.Count - 1; i >= 0; --i)
            {
                if (mRequests[i].Finished)
                {

                    // Callbacks run before Release, so they can still read the request's Error.
                    mRequests[i].NotifyFinished();
                    mRequests[i].Release();

                    mRequests.RemoveAt(i);
                }
            }
        }
    }
}

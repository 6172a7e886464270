/*
 * Keeps one shared, lazily created list of game servers, along with per-channel tags, log plugin
 * settings and version configs, all refreshed from one XML document. Update requests the adapter's
 * server list URL. OnUpdateFinished then parses the MaskTag, LogPlugins, update and servers
 * sections in that order, and NotifyUpdateFinished reports success or failure to the static event
 * and then to each registered listener. Only servers whose version rule accepts the local app
 * version reach mItems, which is sorted by numeric id. Lookups by ServerId or PointID scan that
 * list linearly and return the first match.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Xml;
using UnityEngine;

public class ServerList
{
    /// <summary>
    /// Raised before the per-instance listeners, with the same success flag.
    /// </summary>
    public static QKEvent OnSvrListUpdateFinished = MemoryManage.Create<QKEvent>(new QKEvent());
    /// <summary>
    /// Maps a channel name to a semicolon-separated tag string. It is rebuilt on each MaskTag
    /// parse, and for a duplicated channel the first entry wins.
    /// </summary>
    public Dictionary<string, string> mPTTagDict = MemoryManage.Create<Dictionary<string, string>>(new Dictionary<string, string>());
    /// <summary>
    /// Set from the closepd attribute of LogPlugins and true only for "1"; IsCloseABD reads and
    /// writes this same field.
    /// </summary>
    public bool IsCloseABDown = false;
    /// <summary>
    /// Id of the selected server, read by EntryUrl and changed only through the ServerID property.
    /// </summary>
    private string mServerID;
    private static ServerList mSingle = null;
    /// <summary>
    /// Stays true until a LogPlugins element supplies its "v" attribute.
    /// </summary>
    private bool mEnableLogSystem = true;
    /// <summary>
    /// Holds the servers that passed the version check, sorted ascending by numeric ServerId after
    /// each parse.
    /// </summary>
    private List<ServerItem> mItems = MemoryManage.Create<List<ServerItem>>(new List<ServerItem>());
    /// <summary>
    /// Receives every parsed server, whether or not it passed the version check, and
    /// ParseServerConfig does not clear it.
    /// </summary>
    private List<ServerItem> mAllItems = MemoryManage.Create<List<ServerItem>>(new List<ServerItem>());
    /// <summary>
    /// Returned by GetVersionConfig when no channel matches. The last version entry with no channel
    /// list replaces it, and it keeps its earlier value when a newer document has no such entry.
    /// </summary>
    private VersionConfig mNormalVersionConfig = MemoryManage.Create<VersionConfig>(default(VersionConfig));
    private List<LogPluginItem> mLogPlugins = MemoryManage.Create<List<LogPluginItem>>(new List<LogPluginItem>());
    /// <summary>
    /// Channel-specific configs, cleared and refilled on each parse.
    /// </summary>
    private List<VersionConfig> mVersionConfig = MemoryManage.Create<List<VersionConfig>>(new List<VersionConfig>());
    /// <summary>
    /// Each listener returns whether it wants further calls; returning false removes it right after
    /// that call.
    /// </summary>
    private List<OnServerListUpdateFinished> mOnServerListUpdateFinished = MemoryManage.Create<List<OnServerListUpdateFinished>>(new List<OnServerListUpdateFinished>());

    /// <summary>
    /// Private, so instances come only from Single.
    /// </summary>
    private ServerList()
    {
    }

    public List<ServerItem> ServerItems
    {
        get { return mItems; }
    }

    public bool EnableLogSystem
    {
        get { return mEnableLogSystem; }
    }

    public List<LogPluginItem> LogPlugins
    {
        get { return mLogPlugins; }
    }

    /// <summary>
    /// Builds a new array on every access, so later parses do not change what the caller holds.
    /// </summary>
    public ServerItem[] ServerItemsArray
    {
        get { return mItems.ToArray(); }
    }

    public string ServerID
    {
        get { return mServerID; }
        set { mServerID = value; }
    }

    /// <summary>
    /// 获取服务器开始时间
    /// </summary>
    public string GetStartTime(string serverID)
    {
        // Takes the first server whose id matches, splits its StartTime on ':', and feeds the
        // first five parts into the format string from SData_Id2String. For example,
        // "p0:p1:p2:p3:p4" fills p0 to p4 into that string, and any parts beyond five are ignored.
        // An unknown id, an empty time or fewer than five parts returns empty. Exceptions from the
        // string lookup or the format are logged and also give empty.
        string tmpStartTime = string.Empty;
        for (int i = 0; i < mItems.Count; i++)
        {
            if (serverID == mItems[i].ServerId)
            {
                tmpStartTime = mItems[i].StartTime;
                break;
            }
        }

        try
        {
            if (tmpStartTime == string.Empty)
            {
                return string.Empty;
            }
            string[] strArr = tmpStartTime.Split(':');
            if (strArr.Length >= 5)
            {
                return string.Format(MonoEX.Singleton<SData_Id2String>.Single.Get(2923), strArr[0], strArr[1], strArr[2], strArr[3], strArr[4]);
            }
        }
        catch
        {
            CLog.LogError("GetStartTime serverID:" + serverID);
        }
        return string.Empty;
    }

    /// <summary>
    /// 获取服务器状态
    /// </summary>
    /// <param name="serverID">服务器ID</param>
    /// <returns></returns>
    public string GetState(string serverID)
    {
        // Returns the State of the first server in mItems with that id, or empty when none
        // matches, which includes every call before the first successful update.
        for (int i = 0; i < mItems.Count; i++)
        {
            if (serverID == mItems[i].ServerId)
            {
                return mItems[i].State;
            }
        }
        return string.Empty;
    }

    /// <summary>
    ///  获取当前平台渠道的tag（用来指导前后端流程表现的不同）
    /// </summary>
    /// <param name="index"></param>
    /// <returns></returns>
    public string GetPT_Tag(int index)
    {
        // Uses the current SDK adapter's channel name as the key. With the tag "1;0;2", index 1
        // returns "0". A missing adapter, an unknown channel or an index past the end returns
        // "-1".
        if (QKSDK.SDKInstance.Adapter != null && mPTTagDict.ContainsKey(QKSDK.SDKInstance.Adapter.ChannelName))
        {
            string tag = mPTTagDict[QKSDK.SDKInstance.Adapter.ChannelName];
            string[] strs = tag.Split(';');
            if (strs != null && index < strs.Length)
            {
                return strs[index];
            }
        }
        return "-1";
    }

    /// <summary>
    ///  获取当前平台渠道的tag（用来指导前后端流程表现的不同）
    /// </summary>
    /// <param name="pt"></param>
    /// <param name="index"></param>
    /// <returns></returns>
    public string GetPT_Tag(string pt, int index)
    {
        // Same lookup as the other overload, but with an explicit channel key instead of the
        // adapter's.
        if (mPTTagDict.ContainsKey(pt))
        {
            string tag = mPTTagDict[pt];
            string[] strs = tag.Split(';');
            if (strs != null && index < strs.Length)
            {
                return strs[index];
            }
        }
        return "-1";
    }

    public string EntryUrl
    {
        // Looks up the selected server through GetItme, so an unmatched mServerID reads
        // EntryDomain from GetItme's fallback item.
        get { return GetItme(mServerID).EntryDomain; }
    }

    public static ServerList Single
    {
        get
        {
            // Created on first access and reused afterwards.
            if (mSingle == null)
            {
                mSingle = MemoryManage.Create<ServerList>(new ServerList());
            }
            return mSingle;
        }
    }

    public ServerItem GetItme(string svrStr)
    {
        // Scans for the first ServerId match. When none is found it returns MemoryManage.Create
        // applied to default(ServerItem) rather than signalling a miss.
        for (int i = 0; i < mItems.Count; i++)
        {
            if (svrStr == mItems[i].ServerId)
            {
                return mItems[i];
            }
        }
        return MemoryManage.Create<ServerItem>(default(ServerItem));
    }

    public ServerItem GetItmeFromPointId(string svrStr)
    {
        // Same as GetItme, but matches on PointID.
        for (int i = 0; i < mItems.Count; i++)
        {
            if (svrStr == mItems[i].PointID)
            {
                return mItems[i];
            }
        }
        return MemoryManage.Create<ServerItem>(default(ServerItem));
    }


    public ServerItem GetNew()
    {
        // Because mItems is sorted ascending by numeric ServerId, the last item is the server with
        // the highest id. An empty list gives the default fallback.
        if (mItems.Count > 0)
        {
            return mItems[mItems.Count - 1];
        }
        return MemoryManage.Create<ServerItem>(default(ServerItem));
    }

    public VersionConfig GetVersionConfig(string channel = "")
    {
        // Compares lowercased strings, so "ABC" matches a ForChannel entry "abc", and the first
        // config in list order with any matching entry wins. An empty or null channel, or no match
        // at all, returns mNormalVersionConfig.
        if (!string.IsNullOrEmpty(channel))
        {
            foreach (var item in mVersionConfig)
            {
                for (int i = 0; i < item.ForChannel.Length; i++)
                {
                    if (channel.ToLower() == item.ForChannel[i].ToLower())
                    {
                        return item;
                    }
                }
            }
        }
        return mNormalVersionConfig;
    }

    public void AddListener(OnServerListUpdateFinished onFinish)
    {
        // Contains uses delegate equality, so adding the same method on the same target twice
        // registers it only once.
        if (!mOnServerListUpdateFinished.Contains(onFinish))
        {
            mOnServerListUpdateFinished.Add(onFinish);
        }
    }

    public void RemoveListener(OnServerListUpdateFinished onFinish)
    {
        // Removing a listener that is not registered does nothing.
        mOnServerListUpdateFinished.Remove(onFinish);
    }

    public void Update()
    {
        // Appends a random number as the "t" query value so request URLs differ, using a Random
        // seeded from the current second. The response is handled in OnUpdateFinished, and the SDK
        // adapter must be set for this call to work.
        HttpService.Send(QKSDK.SDKInstance.Adapter.ServerListUrl + "?t=" + new System.Random(DateTime.Now.Second).Next(), OnUpdateFinished);
    }

    private void OnUpdateFinished(HttpRequest request)
    {
        if (string.IsNullOrEmpty(request.Error))
        {
            try
            {
                XmlDocument doc = MemoryManage.Create<XmlDocument>(new XmlDocument());
                // Clearing XmlResolver stops LoadXml from fetching external DTDs or entities that
                // the response references.
                doc.XmlResolver = null;

                // Trim strips surrounding whitespace, because LoadXml rejects any content before
                // the XML declaration.
                doc.LoadXml(request.Text.Trim());
                XmlElement root = doc.DocumentElement;

                // The four sections are parsed in order, and none of them rolls back. If a later
                // one throws, the earlier results stay in place and listeners are told of failure.
                ParseMaskTagConfig(root.GetElementsByTagName("MaskTag"));
                ParseLogPluginConfig(root.GetElementsByTagName("LogPlugins"));
                ParseVersionConfig(root.GetElementsByTagName("update"));
                ParseServerConfig(root.GetElementsByTagName("servers"));

                NotifyUpdateFinished(true);
            }
            catch (Exception ex)
            {
                CLog.LogError(ex.Message);
                NotifyUpdateFinished(false);
            }
        }
        else
        {
            // A transport error skips parsing entirely, so all previous results stay in place.
            NotifyUpdateFinished(false);
        }
    }

    private void NotifyUpdateFinished(bool success)
    {
        if (OnSvrListUpdateFinished != null)
        {
            OnSvrListUpdateFinished.Call(success);
        }
        // The index advances only when a listener is kept, because RemoveAt shifts later entries
        // down. With [A, B, C] and B returning false, C moves to index 1 and is called next. A
        // listener that throws is logged and kept.
        for (int i = 0; i < mOnServerListUpdateFinished.Count; )
        {
            try
            {
                if (!mOnServerListUpdateFinished[i](success))
                {
                    mOnServerListUpdateFinished.RemoveAt(i);
                }
                else
                {
                    ++i;
                }
            }
            catch (Exception ex)
            {
                CLog.LogError(ex.Message);
                ++i;
            }
        }
    }

    private void ParseMaskTagConfig(XmlNodeList nodelist)
    {
        // Cleared first, so channels dropped from the document disappear. A missing "p" or "tag"
        // attribute throws on .Value, which fails the whole update.
        mPTTagDict.Clear();
        foreach (XmlElement item in nodelist)
        {
            foreach (XmlNode node in item.GetElementsByTagName("a"))
            {
                string pt = ((XmlAttribute)node.Attributes["p"]).Value;
                string tag = ((XmlAttribute)node.Attributes["tag"]).Value;
                if (!mPTTagDict.ContainsKey(pt))
                {
                    mPTTagDict.Add(pt, tag);
                }
            }
        }
    }

    private void ParseLogPluginConfig(XmlNodeList nodelist)
    {
        // The plugin list is not cleared, so each successful update adds
        // to the entries from earlier updates. If there are several LogPlugins elements, the flags
        // are taken from the last one.
        foreach (XmlElement item in nodelist)
        {
            // Only the exact string "1" enables the log system, and a missing "v" attribute
            // throws. A missing closepd counts as "0".
            mEnableLogSystem = ("1" == ((XmlAttribute)item.Attributes["v"]).Value);
            IsCloseABDown = (item.Attributes["closepd"] == null ? "0" : ((XmlAttribute)item.Attributes["closepd"]).Value) == "1";
            foreach (XmlNode node in item.GetElementsByTagName("a"))
            {
                // Every attribute listed here is required. If "level" does not parse as an int,
                // the FormatException aborts the update before the version and server sections are
                // read.
                mLogPlugins.Add(MemoryManage.Create<LogPluginItem>(new LogPluginItem()
                    {
                        Address = ((XmlAttribute)node.Attributes["addr"]).Value,
                        Name = ((XmlAttribute)node.Attributes["name"]).Value,
                        ZoneId = ((XmlAttribute)node.Attributes["zone"]).Value,
                        UserId = ((XmlAttribute)node.Attributes["id"]).Value,
                        Ports = ((XmlAttribute)node.Attributes["port"]).Value,
                        Level = int.Parse(((XmlAttribute)node.Attributes["level"]).Value),
                    }));
            }
        }
    }

    private void ParseVersionConfig(XmlNodeList nodelist)
    {
        // Only the channel list is cleared. mNormalVersionConfig keeps its old value unless this
        // document supplies an entry with no channel.
        mVersionConfig.Clear();
        foreach (XmlElement item in nodelist)
        {
            foreach (XmlNode node in item.GetElementsByTagName("a"))
            {
                // url2 falls back to url, and dlmsg, unzipmsg and luzmsg default to "0"; the other
                // attributes are required.
                VersionConfig version = MemoryManage.Create<VersionConfig>(new VersionConfig()
                    {
                        ResourceUrl = ((XmlAttribute)node.Attributes["url"]).Value,
                        StandlyResourceUrl = node.Attributes["url2"] == null ? ((XmlAttribute)node.Attributes["url"]).Value : ((XmlAttribute)node.Attributes["url2"]).Value,//备用地址可能没配
                        StateCode = ((XmlAttribute)node.Attributes["code"]).Value,
                        IsShowDLMsgBox = node.Attributes["dlmsg"] == null ? "0" : ((XmlAttribute)node.Attributes["dlmsg"]).Value,
                        LatestVersion = ((XmlAttribute)node.Attributes["v"]).Value,
                        PacketVersion = ((XmlAttribute)node.Attributes["pv"]).Value,
                        AppDownloadUrl = ((XmlAttribute)node.Attributes["appurl"]).Value,
                        IsShowUnZipMsgBox = node.Attributes["unzipmsg"] == null ? "0" : ((XmlAttribute)node.Attributes["unzipmsg"]).Value,
                        IsShowLuaUnZipMsgBox = node.Attributes["luzmsg"] == null ? "0" : ((XmlAttribute)node.Attributes["luzmsg"]).Value,
                        ForChannel = null,
                    });
                string ptStr = ((XmlAttribute)node.Attributes["p"]).Value;
                if (!string.IsNullOrEmpty(ptStr))
                {
                    // Channels are colon-separated, so p="a:b" gives ForChannel ["a", "b"]. An
                    // empty p leaves ForChannel null and makes this the normal config, and the
                    // last such entry wins.
                    version.ForChannel = ptStr.Split(':');
                }

                if (version.ForChannel == null || version.ForChannel.Length == 0)
                {
                    mNormalVersionConfig = version;
                }
                else
                {
                    mVersionConfig.Add(version);
                }
            }
        }


    }

    private void ParseServerConfig(XmlNodeList nodelist)
    {
        // mItems is cleared before the version check. An unparsable local version therefore leaves
        // it empty, and OnUpdateFinished still reports success because nothing throws.
        mItems.Clear();

        string cversion = QKSDK.SDKInstance.Adapter.Version;
        int intVersion = 0;
        // The local version's components take two digits each before the numeric compare, so
        // "1.2.3" becomes 10203 and "1.2.10" 10210. That number is compared with the server's
        // "ver" attribute as a plain integer.
        if (!int.TryParse(string.Join("", Array.ConvertAll(cversion.Split('.'), s => s.Length == 1 ? "0" + s : s)), out intVersion))
        {
            // Components of three or more digits are kept whole, so "1.2.100" becomes 102100. A
            // joined string too long for int also fails TryParse and ends up here.
            CLog.LogErrorFormat("ParseServerConfig 版本更新检测失败,无法解析本地的版本号,Local:{0} ", cversion);
            return;
        }

        foreach (XmlElement item in nodelist)
        {
            foreach (XmlNode node in item.GetElementsByTagName("a"))
            {
                // "StartTime" and "MultPay" are optional, defaulting to a fixed start time string
                // and a limit of 0; every other attribute is required.
                ServerItem tmpItem = MemoryManage.Create<ServerItem>(new ServerItem()
                {
                    ServerId = ((XmlAttribute)node.Attributes["id"]).Value,
                    PointID = ((XmlAttribute)node.Attributes["PointID"]).Value,
                    ServerName = ((XmlAttribute)node.Attributes["name"]).Value,
                    EntryDomain = ((XmlAttribute)node.Attributes["domain"]).Value,
                    Version = ((XmlAttribute)node.Attributes["ver"]).Value,
                    VersionComp = ((XmlAttribute)node.Attributes["comp"]).Value,
                    State = ((XmlAttribute)node.Attributes["state"]).Value,
                    Notice = ((XmlAttribute)node.Attributes["notice"]).Value,
                    StartTime = (node.Attributes["StartTime"] == null ? "2017:09:20:14:00" : ((XmlAttribute)node.Attributes["StartTime"]).Value),
                    MultPaymentLimit = (node.Attributes["MultPay"] == null ? 0 : int.Parse(((XmlAttribute)node.Attributes["MultPay"]).Value)),
                });
                // "ver" is parsed only when comp names one of the three rules. With a local 10203
                // and ver 10200, "greater" keeps the server while "equal" and "less" drop it. Any
                // other comp value never reaches mItems.
                if (tmpItem.VersionComp == "greater")
                {
                    if (intVersion > int.Parse(tmpItem.Version))
                    {
                        mItems.Add(tmpItem);
                    }
                }
                else if (tmpItem.VersionComp == "equal")
                {
                    if (intVersion == int.Parse(tmpItem.Version))
                    {
                        mItems.Add(tmpItem);
                    }
                }
                else if (tmpItem.VersionComp == "less")
                {
                    if (intVersion < int.Parse(tmpItem.Version))
                    {
                        mItems.Add(tmpItem);
                    }
                }
                // Added whatever the version result was.
                mAllItems.Add(tmpItem);
            }
        }
        SortList();
    }

    private void SortList()
    {
        // The sort order comes from CompServerItem.
        mItems.Sort(CompServerItem);
    }

    private int CompServerItem(ServerItem a, ServerItem b)
    {
        // Ids are compared as integers, so "10" sorts after "9", and a non-numeric id throws
        // FormatException, which fails the update. The comparer returns only -1 or 1, never 0.
        if (int.Parse(a.ServerId) < int.Parse(b.ServerId)) return -1;
        return 1;
    }

    public static string SIDChgToPID(string SvrID)
    {
        // Searches the singleton's filtered mItems, so servers dropped by the version check are
        // not found and give empty.
        for (int i = 0; i < ServerList.Single.ServerItems.Count; i++)
        {
            if (ServerList.Single.ServerItems[i].ServerId == SvrID)
            {
                return ServerList.Single.ServerItems[i].PointID;
            }
        }
        return string.Empty;
    }

    public static string PIDChgToSID(string pID)
    {
        // Reverse mapping over the same filtered list, where the first PointID match wins.
        for (int i = 0; i < ServerList.Single.ServerItems.Count; i++)
        {
            if (ServerList.Single.ServerItems[i].PointID == pID)
            {
                return ServerList.Single.ServerItems[i].ServerId;
            }
        }
        return string.Empty;
    }

    // 添加为了给LUA访问数据
    public bool IsCloseABD
    {
        // Same backing field as IsCloseABDown, under a second name.
        get { return this.IsCloseABDown; }
        set { this.IsCloseABDown = value; }
    }
}

/*
 * Keeps one asset bundle wrapper per pack type and name in a static cache, starts its load through
 * FileSystem on creation, and stores the bundle, size and error when the load callback arrives. A
 * loaded packet joins a static list that a coroutine scans once per frame. After 200 scans without
 * access it may unload its bundle into a compressed state, and after 2000 scans while still
 * compressed it is dropped from the cache and marked destroyed. Reading Bundle or adding a holder
 * reloads a compressed bundle from the Dyn path and resets the idle count. Loads and unloads feed
 * a counter that runs a memory collection every 50 steps.
 */
using System;
using UnityEngine;
using System.Collections.Generic;

public class Packet
{
    // 内部状态字
    private enum PacketState : int
    {
        /// <summary>
        /// Bundle loaded and usable.
        /// </summary>
        Working = 0,        // 正常工作
        /// <summary>
        /// Bundle unloaded; it is reloaded from the Dyn path on the next access.
        /// </summary>
        Compressed = 1,     // 压缩状态
    }

    // 包大小
    private int mSize = 0;

    // 包销毁标识
    private bool mDestory = false;

    // 包准备好标识
    private bool mReady = false;

    // 下载或加载进度
    private float mProgress = 0.0f;

    // 包内容
    private AssetBundle mBundle = null;

    // 包状态
    private PacketState mState = PacketState.Working;

    // 下载或加载包的错误
    private string mError = string.Empty;

    // 包类型
    private readonly PackType mPackType = PackType.Res;

    // 包名
    private readonly string mPackName = string.Empty;

    // 空闲计数
    private uint mIdleFrames = 0;

    // 持有者列表
    private HashSet<object> mHolder = new HashSet<object>();

    // GC计数器
    private static int mPacketGCValue = 0;

    // 压缩工作状态
    private static bool mCompressWorking = false;

    // 等待压缩的列表
    private static List<Packet> mWaitingCompress = new List<Packet>();

    // 包列表
    private static Dictionary<PackType, Dictionary<string, Packet>> mPackets = new Dictionary<PackType, Dictionary<string, Packet>>();

    // 构造函数
    protected Packet(PackType packType, string name)
    {
        mPackType = packType;
        mPackName = name;
        // The returned path type later decides whether the pack may be compressed and whether
        // downloaded bytes are written out.
        mPathType = FileSystem.LoadPacket(mPackType, mPackName, OnFinish, OnProgress);
    }

    private FileSystem.PathType mPathType = FileSystem.PathType.Normal;

    // 包是否准备好
    public bool Ready { get { return mReady; } }

    // 错误信息
    public string Error { get { return mError; } }

    // 进度
    public float Progress { get { return mProgress; } }

    // 包类型
    public PackType PacketType { get { return mPackType; } }

    // 包名
    public string PackName { get { return mPackName; } }

    // 加载包中的对象
    public UnityEngine.Object Load(string name)
    {
        // Going through Bundle rather than mBundle reloads a compressed pack and resets its idle
        // count.
        if (null != Bundle)
        {
            return Bundle.LoadAsset(name);
        }
        return null;
    }

    // 加载包中的对象
    public T LoadAsset<T>(string name) where T : UnityEngine.Object
    {
        if (null != Bundle)
        {
            return Bundle.LoadAsset<T>(name);
        }
        return null;
    }

    // 加载纹理
    public Texture LoadTexture(string name)
    {
        return LoadAsset<Texture>(name);
    }

    // 加载字节流
    public byte[] LoadBytes(string name)
    {
        // Null when the pack or the asset is missing.
        TextAsset asset = LoadAsset<TextAsset>(name);
        if (null != asset)
        {
            return asset.bytes;
        }
        return null;
    }

    // 加载字符串
    public string LoadString(string name)
    {
        TextAsset asset = LoadAsset<TextAsset>(name);
        if (null != asset)
        {
            return asset.text;
        }
        return null;
    }

    // 包访问器
    protected AssetBundle Bundle
    {
        get
        {
            // Throws if the packet was destroyed; a failed reload is only logged and leaves
            // mBundle null.
            if (PacketState.Compressed == mState)
            {
                ToWorkingState();
            }
            // Any access restarts the idle count that drives compression.
            mIdleFrames = 0; // 访问时处理
            return mBundle;
        }
    }

    // 包是否可压缩
    protected bool CanCompress
    {
        get
        {
            if (mState == PacketState.Compressed)
            {
                return false;
            }

            // Held packs are never unloaded.
            if (mHolder.Count > 0)
            {
                return false;
            }

            // Compression needs a source for reloading: a pack that came from Dyn or SysNLBuff, or
            // a Normal pack whose file also exists under Dyn.
            if (mPathType == FileSystem.PathType.Dyn || mPathType == FileSystem.PathType.SysNLBuff)
            {
                return true;
            }
            else if (mPathType == FileSystem.PathType.Normal && FileSystem.FileExist(mPackType, mPackName, FileSystem.PathType.Dyn))
            {
                return true;
            }

            return false;
        }
    }

    // 自动创建包
    protected static Packet AutoCreatePacket(PackType packType, string name)
    {
        if (!mPackets.ContainsKey(packType))
        {
            mPackets[packType] = new Dictionary<string, Packet>();
        }

        // 创建并放入管理器
        if (!mPackets[packType].ContainsKey(name))
        {
            // Only a new type and name pair starts a load; later requests share this instance and
            // its load.
            var packet = new Packet(packType, name);
            mPackets[packType][name] = packet;
            return packet;
        }
        else
        {
            return mPackets[packType][name];
        }
    }


    protected void OnFinish(WWW www)
    {
        if (null != www)
        {
            // WWW's error text; null or empty means success.
            mError = www.error;
            if (string.IsNullOrEmpty(mError))
            {
                // Script packs are loaded from the raw bytes after DefsDate.SupDecToStream
                // processes them; other types take the WWW's own bundle.
                if (mPackType == PackType.Script)
                {
                    var data = www.bytes;
                    DefsDate.SupDecToStream(data);
                    mBundle = AssetBundle.LoadFromMemory(data);
                }
                else
                {
                    mBundle = www.assetBundle;
                }

                mSize = www.size;

                // If building the path or writing throws, the exception is swallowed and
                // SetAutoCompress is skipped, so the packet is never queued for compression.
                try
                {
                    var path = FileSystem.BuildPath(mPackName, FileSystem.PathType.Net, mPackType);
                    //如果不是在下载队列中才进行写出
                    if (!CFileDownload.ContainUrl(path) && mPathType == FileSystem.PathType.Normal)
                    {
                        // Writes the downloaded bytes only for Normal-path packs whose Net path is
                        // not already queued in CFileDownload.
                        FileSystem.WriteFile(mPackName, www.bytes, mPackType);
                    }
                    // 设为自动压缩包
                    SetAutoCompress(this);
                }
                catch (Exception)
                {
                }
            }
            else
            {
                Debug.LogErrorFormat("资源装载失败:{0} URL:{1}", mError, www.url);
            }
        }
        else
        {
            // A null WWW is treated as a timeout.
            mError = "Load Failed";
            Debug.LogErrorFormat("资源装载超时:{0} Name:{1}", mError, mPackName);
        }

        // Set on every path, so Ready means the load finished, not that it succeeded; Error tells
        // the two apart.
        mReady = true;
    }

    protected void OnProgress(float f)
    {
        mProgress = f;
    }

    // 转换到正常工作状态
    protected void ToWorkingState()
    {
        // A packet discarded by the compress coroutine cannot be revived; any access throws.
        if (mDestory)
        {
            throw new Exception("访问已被销毁的包");
        }

        if (mState == PacketState.Compressed)
        {
            try
            {
                // A reload always reads from the Dyn path, whatever path the pack was first loaded
                // from.
                var path = FileSystem.BuildPath(mPackName, FileSystem.PathType.Dyn, mPackType);
                if (mPackType == PackType.Script)
                {
                    var data = System.IO.File.ReadAllBytes(path);
                    DefsDate.SupDecToStream(data);
                    mBundle = AssetBundle.LoadFromMemory(data);
                }
                else
                {
                    mBundle = AssetBundle.LoadFromFile(path);
                }
                // State changes only after a successful load; on failure it stays Compressed and
                // the error is logged.
                mState = PacketState.Working;
                AddPacketGCValue();
            }
            catch (Exception ex)
            {
                CLog.LogErrorFormat("Packet切换工作状态失败:{0}", ex.ToString());
            }
        }
    }

    // 转换到压缩状态
    protected void ToCompressState()
    {
        if (mState == PacketState.Working)
        {
            try
            {
                if (null != mBundle)
                {
                    // Unload(false) frees the bundle but leaves assets already loaded from it
                    // alive.
                    mBundle.Unload(false);
                    mBundle = null;
                    AddPacketGCValue();
                }
                // A packet with no bundle still moves to Compressed.
                mState = PacketState.Compressed;
            }
            catch (Exception ex)
            {
                CLog.LogErrorFormat("Packet转压缩状态失败:{0}", ex.ToString());
            }
        }
    }

    // 增计数
    protected static void AddPacketGCValue()
    {
        ++mPacketGCValue;
        // Every 50 bundle loads or unloads run MemoryManage.GC and ResourceGC, then the count
        // restarts.
        if (mPacketGCValue >= 50)
        {
            // 触发GC
            MemoryManage.GC();

            MemoryManage.ResourceGC();

            mPacketGCValue = 0;
        }
    }

    // 设置自动压缩
    protected static void SetAutoCompress(Packet packet)
    {
        mWaitingCompress.Add(packet);

        // Only one compress coroutine runs at a time; the flag is cleared when the waiting list
        // empties.
        if (!mCompressWorking)
        {
            mCompressWorking = true;
            GameCoroutine.StartCoroutine(coCompressPacket());
        }
    }

    // 压缩包
    protected static System.Collections.IEnumerator coCompressPacket()
    {
        // Each pass counts one idle frame for every queued packet; the inner loop runs backward so
        // RemoveAt skips nothing.
        while (mWaitingCompress.Count > 0)
        {
            var date1 = System.DateTime.Now;
            // 统计空闲时间
            for (int i = mWaitingCompress.Count - 1; i >= 0; --i)
            {
                Packet packet = mWaitingCompress[i];

                // 空闲帧加1
                packet.mIdleFrames++;

                // Example: a packet with no holder and no access for 200 passes is unloaded; if it
                // is still untouched at pass 2000, it is discarded.
                if (packet.mIdleFrames >= 200 && packet.CanCompress)
                {
                    // 压缩化
                    packet.ToCompressState();
                }

                // 长时间没有切到工作状态丢弃
                if (packet.mIdleFrames >= 2000 && packet.mState == PacketState.Compressed)
                {
                    packet.mDestory = true;
                    mWaitingCompress.RemoveAt(i);
                    // Once removed from the cache, a later LoadPacket for this name creates and
                    // loads a fresh Packet.
                    mPackets[packet.mPackType].Remove(packet.mPackName);
                }
            }
            // Waits one frame before the next pass.
            yield return null;
        }
        mCompressWorking = false;
    }

    // 添加持有关系
    public void HoldPacket(object holder)
    {
        // Holding resets idleness and reloads a compressed pack, so held packs stay usable.
        mIdleFrames = 0;
        mHolder.Add(holder);
        if (PacketState.Compressed == mState)
        {
            ToWorkingState();
        }
    }

    // 取消持有关系
    public void UnloadHolder(object holder)
    {
        mIdleFrames = 0;
        // Releasing also resets idleness, giving the pack another 200 frames before it can be
        // compressed.
        mHolder.Remove(holder);
    }

    // 检索包列表
    public static Packet GetPacket(string name)
    {
        return GetPacket(PackType.Res, name);
    }

    // 检索包列表
    public static Packet GetPacket(PackType packType, string name)
    {
        // Lookup only; unlike LoadPacket, it never creates a packet or starts a load.
        if (mPackets.ContainsKey(packType) && mPackets[packType].ContainsKey(name))
        {
            return mPackets[packType][name];
        }
        else
        {
            return null;
        }
    }

    // 加载指定的包并获得其对象
    public static Packet LoadPacket(string name)
    {
        return (LoadPacket(PackType.Res, name));
    }

    // 加载指定的包并获得其对象
    public static Packet LoadPacket(PackType packType, string name)
    {
        var packet = AutoCreatePacket(packType, name);
        return packet;
    }

    /// <summary>
    /// Empty body; calling it has no effect.
    /// </summary>
    public static void OutputPacketsInfo()
    {

    }
}

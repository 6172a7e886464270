/*
 * Groups several Packet instances taken from Packet's shared cache and reports their combined
 * readiness, error state and average progress. When built with a holder object, it registers that
 * holder on each packet it adds and releases it again on unload.
 */
using System;
using System.Collections.Generic;

public class PacketLoader
{
    private readonly List<Packet> mPackets = MemoryManage.Create(new List<Packet>());
    /// <summary>
    /// Optional owner; when null, no hold is placed on the packets, so they stay eligible for
    /// Packet's idle compression.
    /// </summary>
    private readonly object mHolder = null;

    // 构造函数
    private PacketLoader(PackType packType, List<string> packNames, object holder)
    {
        mHolder = holder;
        AddPackets(packType, packNames);
    }

    // 是否已经Ready
    public bool Ready
    {
        get
        {
            // An empty loader counts as Ready.
            for (int i = 0; i < mPackets.Count; ++i)
            {
                if (!mPackets[i].Ready)
                {
                    return false;
                }
            }
            return true;
        }
    }

    // 是否有错误发生
    public bool HasError
    {
        get
        {
            for (int i = 0; i < mPackets.Count; ++i)
            {
                if (!string.IsNullOrEmpty(mPackets[i].Error))
                {
                    return true;
                }
            }
            return false;
        }
    }

    // 进度
    public float Progress
    {
        get
        {
            // An empty loader reports full progress, which also avoids dividing by zero.
            if (mPackets.Count == 0)
            {
                return 1.0f;
            }

            float rtn = 0.0f;
            for (int i = 0; i < mPackets.Count; ++i)
            {
                rtn += mPackets[i].Progress;
            }

            // Plain average: packets at 0.5 and 1.0 give 0.75.
            return rtn / mPackets.Count;
        }
    }

    // 构造包加载器
    public static PacketLoader BuildLoader(List<string> packNames)
    {
        // Resource packs, no holder.
        return (BuildLoader(PackType.Res, packNames, null));
    }

    // 构造包加载器
    public static PacketLoader BuildLoader(PackType packType, List<string> packNames)
    {
        return (BuildLoader(packType, packNames, null));
    }

    // 构造包加载器
    public static PacketLoader BuildLoader(PackType packType, List<string> packNames, object holder)
    {
        return new PacketLoader(packType, packNames, holder);
    }

    // 加载额外包
    public void AddPackets(PackType packType, List<string> packNames)
    {
        // A null list is ignored. A name listed twice adds the same cached Packet twice, while its
        // holder set keeps a single entry.
        if (null != packNames)
        {
            for (int i = 0; i < packNames.Count; ++i)
            {
                Packet packet = Packet.LoadPacket(packType, packNames[i]);
                mPackets.Add(packet);

                // 添加持有关系
                if (null != mHolder)
                {
                    packet.HoldPacket(mHolder);
                }
            }
        }
    }

    // 卸载加载数据
    public void UnLoad()
    {
        // Without a holder, the packets are only dropped from this list; Packet's cache keeps
        // them.
        if (null != mHolder)
        {
            for (int i = 0; i < mPackets.Count; ++i)
            {
                mPackets[i].UnloadHolder(mHolder);
            }
        }
        mPackets.Clear();
    }

    // 卸载某一个加载数据
    public void UnLoadPacket(string packetName)
    {
        // Every entry matching the name is removed, and released when there is a holder.
        for (var i = mPackets.Count - 1; i >= 0; --i)
        {
            if (mPackets[i].PackName == packetName)
            {
                if (null != mHolder)
                {
                    mPackets[i].UnloadHolder(mHolder);
                }
                mPackets.RemoveAt(i);
            }
        }
    }
}

/*
 * Abstract Unity component for a message link to an external endpoint. Request and Notify pass
 * through _Send, which caches packets while the link is down. Subclasses report connection,
 * disconnection and received data through the Raise methods. Incoming packets are decoded into
 * notifications or into replies for waiting loaders, and every outcome reaches the GameObject's
 * scripts through SendMessage. A static name-to-type table lets Reg and Create choose the concrete
 * link type by name.
 */
using System;
using System.Collections.Generic;
using UnityEngine;

namespace MibeVio {
public abstract class ExternalLink:MonoBehaviour
{
    public string Address;

    public abstract bool Connected { get; }

    public abstract void Conn();

    public abstract void Close();

    protected PacketEncoder m_PacketEncoder;

    /// <summary>
    /// Requests awaiting a reply, keyed by loader id; an entry is removed as soon as its reply or
    /// failure is delivered.
    /// </summary>
    protected Dictionary<UInt64, ExternalLoader> m_ActivedLoaders=new Dictionary<UInt64,ExternalLoader>();

    /// <summary>
    /// A packet queued while disconnected. nm holds its own copy of the payload, with any extra
    /// header already placed in front.
    /// </summary>
    class CachePack {
        public UInt64 serialNumber;
        public byte[] nm;
        public UInt64 lid;
        public Byte routeFlag;
    }

    //未连接服务器时缓存数据
    private List<CachePack> m_CacheSendPacks=new List<CachePack>();
 
    protected ExternalLink() {
    }

    /// <summary>
    /// Implemented by subclasses to put one packet on the wire; offset and size select the payload
    /// within nm.
    /// </summary>
    protected abstract void Send(UInt64 serialNumber,
        byte[] nm,int offset,int size,UInt64 lid,
        byte routeFlag,
        byte[] exHead//额外的包头信息，如KCP协议需要的头四个字节的conv,不需要为null
        );

    //外部代码实现的ExternalLink类型表
    static Dictionary<string, Type> m_ExternalLinkTypes = new Dictionary<string, Type>();

    #region 继承自unity的函数

    /// <summary>
    /// Needs a PacketEncoder on the same GameObject; if there is none, only an error is logged.
    /// </summary>
    protected virtual void Start () {
        m_PacketEncoder = GetComponent<PacketEncoder> ();
        if (m_PacketEncoder == null) {
            Debug.LogError ("packet encoder required!");
        }
    }

    #endregion // 继承自unity的函数

    #region 继承来自逻辑上层调用的函数

    /// <summary>
    /// Called by subclasses when a connection attempt ends. On success each cached packet is sent
    /// in order with a null exHead, because any header was already copied into its bytes. On
    /// failure every waiting loader is completed with LoaderResult.Exception. The cache is emptied
    /// in both cases before OnConnComplate is sent.
    /// </summary>
    protected void RaiseConnComplate(bool success) {
        if (success) {
            for (int n = 0; n < m_CacheSendPacks.Count; ++n) {
                Send (m_CacheSendPacks[n].serialNumber,
                m_CacheSendPacks[n].nm,0,
                m_CacheSendPacks[n].nm.Length,
                m_CacheSendPacks[n].lid, m_CacheSendPacks[n].routeFlag,null);
            }
        } else {
            ClearAllLoader ();
        }
        m_CacheSendPacks.Clear ();
        GameObject go = gameObject;
        go.SendMessage ("OnConnComplate", success, SendMessageOptions.DontRequireReceiver);
    }

    public void Notify (string nm,byte routeFlag) {
        this.Notify (System.Text.Encoding.UTF8.GetBytes (nm),routeFlag);
    }

    public void Notify (byte[] nm ,byte routeFlag) {
        Notify (nm, 0, nm.Length,routeFlag);
    }

    /// <summary>
    /// Notifications use serial number 0 and INVALIDLID, which marks them as expecting no reply.
    /// </summary>
    public void Notify (byte[] nm, int offset,int size ,byte routeFlag) {
        UInt64 serialNumber=0;
        _Send(serialNumber,nm,offset,size,ExternalLoader.INVALIDLID,routeFlag,null);
    }

    public ExternalLoader Request (string nm,byte routeFlag) {
        byte[] nameBytes= System.Text.Encoding.UTF8.GetBytes (nm);
        return Request (nameBytes, 0, nameBytes.Length,routeFlag);
    }
    
    /// <summary>
    /// The loader is registered before sending so that a reply, or a failure while the packet sits
    /// in the cache, can find it by id.
    /// </summary>
    public ExternalLoader Request (byte[] nm,int offset,int size,byte routeFlag) {
        ExternalLoader loader=new ExternalLoader();
        m_ActivedLoaders.Add(loader.Lid,loader);
        UInt64 serialNumber=0;
        _Send(serialNumber,nm,offset,size,loader.Lid,routeFlag,null);

        return loader;
    }

    void _Send(ulong serialNumber, byte[] nm, int offset, int size, ulong lid,
        Byte routeFlag,
        byte[] exHead)
    {
        // While not connected, the packet is cached instead of sent; its bytes are copied because
        // the caller may reuse nm after this returns.
        if (Connected == false)
        {
            var cachePack = new CachePack();
            cachePack.serialNumber = serialNumber;
            cachePack.lid = lid;
            cachePack.routeFlag = routeFlag;
            if (exHead == null || exHead.Length == 0)
            {
                cachePack.nm = new byte[size];
                Array.Copy(nm, offset, cachePack.nm, 0, size);
            } else {
                // Example: a 4-byte exHead and a 10-byte payload give a 14-byte cached packet,
                // with the header first.
                var allSize = size + exHead.Length;
                cachePack.nm = new byte[allSize];
                Array.Copy(exHead, cachePack.nm, exHead.Length);
                Array.Copy(nm, offset, cachePack.nm, exHead.Length, size);
            }

            m_CacheSendPacks.Add(cachePack);
            return;
        }

        Send(serialNumber, nm, offset, size, lid,routeFlag,exHead);
    }

    /// <summary>
    /// Drops queued packets, fails all waiting loaders, then tells the GameObject's scripts through
    /// OnDisconnected.
    /// </summary>
    protected void RaiseDisconnected() {
        m_CacheSendPacks.Clear ();
        ClearAllLoader ();
        gameObject.SendMessage ("OnDisconnected", SendMessageOptions.DontRequireReceiver);
    }

    /// <summary>
    /// Keys are copied first because PostLoaderReturn removes entries, and changing a Dictionary
    /// while enumerating it throws.
    /// </summary>
    private void ClearAllLoader () {
        var keys=new List<UInt64>();
        foreach (var kv in m_ActivedLoaders) {
            keys.Add (kv.Key);
        }
        for (int n = 0; n < keys.Count; ++n) {
            PostLoaderReturn (keys [n], null, LoaderResult.Exception);
        }

    }

    /// <summary>
    /// Decodes as many whole packets as the buffer holds. DecoderExternal returns null when no full
    /// packet is there yet, false to reject the stream (the link is then closed), and otherwise
    /// leaves the body in NetModelPublic.RecvBuff with its length in RecvBuffLen.
    /// </summary>
    protected void RaiseRecvInExternalLink(BigLinkBuff bigbuff) {
        while (true) {
            UInt64 serialNumber, lid;
            byte routeFlag;
            bool? p= m_PacketEncoder.DecoderExternal(bigbuff,out serialNumber,out lid,out routeFlag);
            if (p == null) {
                break;
            }


            if (p == false) {
                Close ();
                break;
            }

            var buff = NetModelPublic.RecvBuff;
            var readLen = NetModelPublic.RecvBuffLen;
            // A packet with INVALIDLID is a notification. Its body is copied out because RecvBuff
            // is shared and the next decode overwrites it.
            if(lid == ExternalLoader.INVALIDLID)
            {
                byte[] t = new byte[readLen];
                Array.Copy(buff, t, t.Length);
                RaiseNotify(t);
            } else {
                // A reply body starts with a 2-byte LoaderResult code in the platform's byte
                // order; a body shorter than that closes the link.
                if (readLen < 2) {
                    Close ();
                    break;
                }
                var p22 = (LoaderResult)BitConverter.ToUInt16(buff,0);
                var p23 = new byte[readLen-2];
                Array.Copy(buff,2,p23,0,p23.Length);
                PostLoaderReturn(lid,p23,p22);
            }

            if(p != true)
            {
                break;
            }
        }
    }

    /// <summary>
    /// Replies for unknown or already completed ids are dropped. The loader is removed before its
    /// result is set, so it completes at most once.
    /// </summary>
    private void PostLoaderReturn(UInt64 lid, byte[] buf, LoaderResult result ) {
        if (m_ActivedLoaders.ContainsKey (lid) == false) {
            return;
        }

        ExternalLoader  loader= m_ActivedLoaders [lid];
        m_ActivedLoaders.Remove (lid);
        loader.SetResult (buf, result);
        gameObject.SendMessage ("OnLoaderReturn", loader, SendMessageOptions.DontRequireReceiver);
    }

    private void RaiseNotify(byte[] buff) {
        GameObject go = gameObject;
        go.SendMessage ("OnNotify", buff, SendMessageOptions.DontRequireReceiver);
    }

    #endregion // 继承来自逻辑上层调用的函数

    /// <summary>
    /// A type not derived from ExternalLink is rejected with a logged error; registering the same
    /// name twice makes Dictionary.Add throw.
    /// </summary>
    public static void Reg(string name, Type externalLinkType) {
        if (!typeof (ExternalLink).IsAssignableFrom (externalLinkType)) {
            Debug.LogError (string.Format ("not a valid external link [{0}]",
                    externalLinkType.Name));
            return;
        }

        m_ExternalLinkTypes.Add (name, externalLinkType);
    } 

    /// <summary>
    /// Adds a new component of the type registered under name to obj; an unregistered name throws.
    /// </summary>
    public static ExternalLink Create(GameObject obj, string name) {
        if(!m_ExternalLinkTypes.ContainsKey(name)) {
            throw new Exception( string.Format("nonexistent external link [{0}]", name) );
        }

        var externalLinkType = m_ExternalLinkTypes [name];
        return obj.AddComponent(externalLinkType) as ExternalLink;
    }
}

}

/*
 * Implements the external link over a NetModel_SelectClient component. Conn parses an "ip:port"
 * address and asks the shared client to connect. The client's static callbacks recover the link
 * from userData, record its connection handle and pass events and received data to the base class.
 * A handle of -1 means there is no connection.
 */
using System;
using UnityEngine;

namespace MibeVio {
[RequireComponent(typeof(NetModel_SelectClient))]
public class ExternalLink_Net:ExternalLink
{
    public const string TypeName = "Net";

    public override void Conn () {
        string ip; int port;
        if (ParseAddr (Address, out ip, out port) == false) {
            throw new Exception ("Illegal address!");
        }

        // Does nothing while a connection or an attempt already exists, so repeated calls start at
        // most one attempt.
        if (m_ConnHandle < 0 && m_IsConning==false) {
            m_Clients.Conn (ip, port, this);
            m_IsConning = true;
        }
    }

    public static string GenerateAddr(string ip, int port) {
        return ip + ":" + port;
    }


    public static bool ParseAddr(string addr,out string ip, out int port) {        
        ip = string.Empty;
        port = 0;

        string[] ps = addr.Split (':');
        if (ps.Length != 2) {
            return false;
        }
        ip = ps [0];
        port = int.Parse (ps [1]);
        return true;
    }

    protected override void Send(UInt64 serialNumber,byte[] nm,int offset,int size,UInt64 lid,
        byte routeFlag,
        byte[] exHead)
    {
        // The header is sized for the payload plus any extra header. Header, exHead and payload
        // then go out as up to three sends on one connection, and the using block disposes the
        // header buffer, handing it back to its pool.
        using (LinkBuff packetBuf=m_PacketEncoder.EncoderExternal(serialNumber, lid, routeFlag,exHead==null?size:size+exHead.Length)) {
            int startIndex, packetLen;
            packetBuf.GetReadBuf(out startIndex, out packetLen);
            m_Clients.Send(m_ConnHandle, packetBuf.GetBuf(), startIndex, packetLen);
            if (exHead != null) {
                m_Clients.Send(m_ConnHandle, exHead, 0, exHead.Length);
            }
            m_Clients.Send(m_ConnHandle, nm, offset, size);
        }
    }

    public override void Close () {
        if (m_ConnHandle >= 0) {
            m_Clients.Close (m_ConnHandle);
            m_ConnHandle = -1;
        }
    }

    public override bool Connected {
        get {
            // False during a connect attempt, so any send made then is cached by the base class.
            return m_ConnHandle >= 0 && m_IsConning == false;                
        }
    }

    static void OnConnComplate(object userData, int userID, bool issuccess) {
        var em = (ExternalLink_Net)userData;
        em.m_IsConning = false;
        if (issuccess) {
            em.m_ConnHandle = userID;
        }
        em.RaiseConnComplate (issuccess);
    }

    static void OnConnDisconnect(object userData) {
        var em = (ExternalLink_Net)userData;
        em.m_ConnHandle = -1;
        em.RaiseDisconnected ();
    }

    static void OnRecv(object userData, BigLinkBuff buff) {
        var em = (ExternalLink_Net)userData;
        em.RaiseRecvInExternalLink (buff);
    }

    static NetModel_SelectClient m_Clients=null;
    int m_ConnHandle=-1;

    bool m_IsConning = false;

    protected void Awake () {
        // m_Clients is static, so only the first link to wake fetches the component and hooks the
        // callbacks; later links reuse that client.
        if (m_Clients == null) {
            
            m_Clients = GetComponent<NetModel_SelectClient> ();
            m_Clients.OnConnComplate += OnConnComplate;
            m_Clients.OnConnDisconnect += OnConnDisconnect;
            m_Clients.OnRecv += OnRecv;
        }
    }

    #region 继承自unity的函数


    void OnDestroy () {
        Close ();
    }

    #endregion // 继承自unity的函数

} // class ExternalLink_Net
} // namespace

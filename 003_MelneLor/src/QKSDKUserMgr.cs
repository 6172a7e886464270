/*
 * A singleton that remembers the last and current server ids and resolves them to ServerItem
 * entries from ServerList.Single. The last server id can be derived lazily from a stored point id.
 * The current-server properties look up m_curSvrID on every read, so they follow the latest
 * CurSvrID that was set.
 */
#region NameSpace
using System;

using QKSDKUtils;
#endregion

public class QKSDKUserMgr
{

    #region

    QKSDKUtils.QKSDKUser mSDKUser;

    private string m_lastSvrID = string.Empty;
    private string m_lastPointID = string.Empty;
    private string m_curSvrID = string.Empty;




    private static QKSDKUserMgr sInst = null;
    #endregion


    #region

    public static QKEvent OnQKSDKUserUpdateFinish = MemoryManage.Create<QKEvent>(new QKEvent());
    #endregion 


    #region

    public static QKSDKUserMgr Single
    {
        get
        {
            if (sInst == null)
            {
                 sInst=MemoryManage.Create<QKSDKUserMgr>(new QKSDKUserMgr());
            }
            return sInst;
        }
	
    }


    public string LastSvrID
    {
        get
        {
            // The id is derived only while none is cached and a point id exists. The result is
            // stored, so a LastPointID set later has no effect until LastSvrID is set back to
            // empty.
            if (m_lastSvrID == string.Empty && m_lastPointID != string.Empty)
            {
                m_lastSvrID =  ServerList.PIDChgToSID(m_lastPointID);
            }
            return m_lastSvrID;
        }
        set
        {
           m_lastSvrID = value;
        }
    }
    public string LastPointID
    {
        get { return m_lastPointID; }
        set
        {
            m_lastPointID = value;
        }
    }

    public string CurSvrID
    {
        get
        {
            return m_curSvrID;
        }
        set
        {
            m_curSvrID = value;
        }

    }
    public string EntryUrl
    {
        get
        {
            // Each of these reads looks up the current server again, so it reflects any CurSvrID
            // change without keeping extra state.
            return ServerList.Single.GetItme(m_curSvrID).EntryDomain;
        }
    }
    public int MultPaymentLimit
    {
        get
        {
            return ServerList.Single.GetItme(m_curSvrID).MultPaymentLimit;
        }
    }
    public string PointID
    {
        get
        {
            return ServerList.Single.GetItme(m_curSvrID).PointID;
        }
    }

    public QKSDKUtils.QKSDKUser SDKUser
    {
        get
        {
            // Reads the user held by GameQKSDKListener.Single, not the mSDKUser field.
            return GameQKSDKListener.Single.QKSDKUser;

        }
        
    }


    #endregion

    #region
    public ServerItem GetLastServer()
    {
        // This reads LastSvrID, so the id is derived from the point id when none is set.
        ServerItem  item=ServerList.Single.GetItme(LastSvrID);
        return item;
    }
    public ServerItem GetCurSelServer()
    {
        ServerItem item =ServerList.Single.GetItme(m_curSvrID);
        return item;
    }
    public ServerItem GetLastNew()
    {
        ServerItem item = ServerList.Single.GetNew();
        return item;
    }
    #endregion




   
}

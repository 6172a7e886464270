/*
 * Loads the packages for one model. LoadPackets looks up the model entry in the table chosen by
 * the model type and builds a Res loader for the entry's dependency list. It then yields each
 * frame until the loader is ready and sets isLoad to true unless the loader reported an error.
 * Dispose destroys the instantiated object, unloads the loader if one was built and resets the
 * identifying fields.
 */
using UnityEngine;
using System.Collections;
using LuaFramework;
using System;
using LuaInterface;

public class ClsModelInfo
{
    public System.Action<object[]> callBack;//模型加载完成回调
    /// <summary>
    /// Index and TagName are only stored and exposed to callers; nothing in this class uses them
    /// during loading.
    /// </summary>
    private int m_index=0;//资源下标
    private int m_modelID;//模型ID
    private string m_TagName;
    public Vector3 pos=Vector3.zero;
    private GameObject m_parent;
    private GameObject m_obj;
    private ClsModelData m_modelData;
    private ModelType m_modelType;
    public PacketLoader packLoader;
    public bool isLoad;
    //初始化
    //资源下标,模型ID, 父节点 ,模型类型
    public ClsModelInfo(int modelID, GameObject parent,string TagName, ModelType modelType,int index, System.Action<object[]> ck)
    {
        m_modelID = modelID;
        packLoader = null;
        m_TagName = TagName;
        pos = Vector3.zero;
        m_parent = parent;
        m_modelType = modelType;
        m_obj = null;
        callBack = ck;
        isLoad = false;
        this.m_index = index;
    }
    /// <summary>
    /// Same as the other constructor, except that the position is taken from p instead of zero.
    /// </summary>
    public ClsModelInfo(int modelID, GameObject parent, Vector3 p, string TagName, ModelType modelType, int index, Action<object[]> ck)
    {
        m_modelID = modelID;
        packLoader = null;
        m_TagName = TagName;
        pos = p;
        m_parent = parent;
        m_modelType = modelType;
        m_obj = null;
        callBack = ck;
        isLoad = false;
        this.m_index = index;
    }
    public ModelType MType
    {
        get
        {
            return m_modelType;
        }
    }
    public int Index
    {
        get
        {
            return m_index;
        }
    }
    public int ModelID
    {
        get
        {
            return m_modelID;
        }
    }
    public string TagName
    {
        get
        {
            return m_TagName;
        }
    }
    public GameObject Obj
    {
        get
        {
            return m_obj;
        }
        set
        {
            m_obj = value;
        }
    }
    public GameObject ParentObj
    {
        get
        {
            return m_parent;
        }
        set
        {
            m_parent = value;
        }
    }
    public ClsModelData ModelData
    {
        get
        {
            return m_modelData;
        }
    }

    public IEnumerator LoadPackets()
    {
        isLoad = false;


        // The switch has no default case, so any other type, such as MT_None, leaves m_modelData
        // as it was. That is null unless an earlier call set it.
        switch (m_modelType)
        {
            case ModelType.MT_Show:
                m_modelData = SData_UIModelDisplay.Single.Get(m_modelID);
                // An entry with no dependency packages is treated like a missing one and replaced
                // with entry 1007; that replacement is not checked again here.
                if (m_modelData == null || m_modelData.dependPackets.Count == 0)
                {
                    CLog.LogError("m_modelData == null || m_modelData.dependPackets.Count == 0");
                    m_modelData = SData_UIModelDisplay.Single.Get(1007);
                }
                
                break;
            case ModelType.MT_MoXing:
                m_modelData = SData_PlayerDisplay.Single.Get(m_modelID);
                break;
            case ModelType.MT_Horse:
                m_modelData = SData_UIModelHorseDisplay.Single.Get(m_modelID);
                break;
			case ModelType.MT_Fx:
				m_modelData = SData_GuildWarFx.Single.Get(m_modelID);
				break;
        }
        // Stopping here leaves isLoad false and packLoader unchanged.
        if (m_modelData == null)
        {
            CLog.LogError("m_modelData == null  " + m_modelType.ToString() + " modelID" + m_modelID);
            yield break;
        }






        packLoader = PacketLoader.BuildLoader(PackType.Res, m_modelData.dependPackets, this);

        while (!packLoader.Ready)
        {
            yield return null;
        }
        //以确保资源包加载不到 不会执行 后面逻辑


        isLoad = true;
        // isLoad ends true only when the loader became ready without HasError, so it reads false
        // both while loading and after a failed load.
        if (packLoader.HasError)
        {
            CLog.LogErrorFormat("实例化UI模型错误， HeroID:{0} ", m_modelData.ID);
            isLoad = false;
        }
    }
    //释放资源
    public void Dispose()
    {
        if (m_obj!=null)
        {
            UnityEngine.GameObject.Destroy(m_obj);
            m_obj=null;
        }
        // packLoader is unloaded but not cleared, and m_modelData and pos are kept.
        if (packLoader != null)
            packLoader.UnLoad();
        m_parent = null;
        callBack = null;
        m_TagName = string.Empty;
        m_modelType = ModelType.MT_None;
        isLoad = false;
        m_modelID = 0;
        m_index=0;
    }
}

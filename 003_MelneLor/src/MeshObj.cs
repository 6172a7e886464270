using UnityEngine;
using System.Collections;
using System.Collections.Generic;
using LuaInterface;
using LuaInterface.LuaHelperClass;
using System;

/// <summary>
/// Class MeshObj.
/// </summary>
public class MeshObj : IDisposable
{
    /// <summary>
    /// The packet loader
    /// </summary>
    public PacketLoader mPackLoader;
    /// <summary>
    /// The m_id
    /// </summary>
    private int m_id;
    /// <summary>
    /// The m_slot unique I.
    /// </summary>
    private string m_slotID = string.Empty;
    /// <summary>
    /// The m_disp I.
    /// </summary>
    private int m_dispID;
    /// <summary>
    /// //坐骑ID;
    /// </summary>
    private int m_horseID;
    /// <summary>
    /// The m_obj
    /// </summary>
    private GameObject m_obj;

    /// <summary>
    /// The m_type
    /// </summary>
    private SlotType m_type;
    /// <summary>
    /// The display info
    /// </summary>
    public readonly DisplayInfo PlayInfo;

    /// <summary>
    /// Initializes a new instance of the <see cref="MeshObj"/> class.
    /// </summary>
    /// <param name="id">The id.</param>
    /// <param name="slotID">The slot unique id.</param>
    /// <param name="dispID">The disp id.</param>
    /// <param name="horseID">The horse id.</param>
    /// <param name="stype">The stype.</param>
    public MeshObj(int id, string slotID, int dispID, int horseID, SlotType stype)
    {
        m_id = id;
        m_dispID = dispID;
        m_slotID = slotID;
        m_type = stype;
        m_horseID = horseID;
        // PlayInfo stays null for slot types not listed, and ReleaseRef then does nothing;
        // LoadPackets reads PlayInfo without a check.
        switch (stype)
        {
            case SlotType.slot_enemy:
            case SlotType.slot_player:
            case SlotType.slot_reward:
            case SlotType.slot_event:
            case SlotType.slot_build:
            case SlotType.slot_random:
            case SlotType.slot_guildBox:
            case SlotType.slot_other:
                PlayInfo = SData_PlayerDisplay.Single.Get(m_dispID);
                break;
        }
    }


    /// <summary>
    /// Gets or sets the I.
    /// </summary>
    /// <value>The I.</value>
    public int ID { get { return m_id; } set { m_id = value; } }
    /// <summary>
    /// Gets or sets the slot unique I.
    /// </summary>
    /// <value>The slot unique I.</value>
    public string SlotID { get { return m_slotID; } set { m_slotID = value; } }
    /// <summary>
    /// Gets or sets the Display I.
    /// </summary>
    /// <value>The Display I.</value>
    public int DisplayID { get { return m_dispID; } set { m_dispID = value; } }
    /// <summary>
    /// Gets or sets the Horse I.
    /// </summary>
    /// <value>The Horse I.</value>
    public int HorseID { get { return m_horseID; } set { m_horseID = value; } }
    /// <summary>
    /// Gets or sets the type.
    /// </summary>
    /// <value>The type.</value>
    public SlotType SType { get { return m_type; } set { m_type = value; } }
    /// <summary>
    /// Gets or sets the object.
    /// </summary>
    /// <value>The object.</value>
    public GameObject Obj { get { return m_obj; } set { m_obj = value; } }

    /// <summary>
    /// Releases the ref.
    /// </summary>
    public void ReleaseRef()
    {
        if (PlayInfo == null)
            return;
        if (PlayInfo.IsHero == 1)
        {
            var packets = UI_ModelManager.GetPackets(PlayInfo.DisplayName);
            for (int i = 0; i < packets.Count; ++i)
            {
                MFAModelManage.Single.RemoveModelPack(packets[i]);
                MonoEX.SingletonAuto<GIResourceManage>.Single.RemoveModelPack(packets[i]);
            }
        }
    }

    /// <summary>
    /// Loads the packets.
    /// </summary>
    /// <returns>IEnumerator&lt;System.Object&gt;.</returns>
    public IEnumerator LoadPackets()
    {
        //怪物、NPC、宝箱装载
        if (PlayInfo.IsHero == 0)
        {
            mPackLoader = PacketLoader.BuildLoader(PackType.Res, PlayInfo.dependPackets, this);
            while (!mPackLoader.Ready)
            {
                yield return null;
            }
            if (mPackLoader.HasError)
            {
                Debug.LogErrorFormat("资源装载失败 DisplayName:{0}", PlayInfo.DisplayName);
            }
        }
        //主角、伙伴、post装载
        else
        {
            var packets = UI_ModelManager.GetPackets(PlayInfo.DisplayName);
            mPackLoader = PacketLoader.BuildLoader(PackType.Res, packets, this);
            while (!mPackLoader.Ready)
            {
                yield return null;
            }
            if (mPackLoader.HasError)
            {
                Debug.LogErrorFormat("资源装载失败 DisplayName:{0}", PlayInfo.DisplayName);
            }
        }
    }

    /// <summary>
    /// Releases unmanaged and - optionally - managed resources.
    /// </summary>
    public void Dispose()
    {
        if (mPackLoader != null)
            mPackLoader.UnLoad();
        if (m_obj != null)
        {
            ReleaseRef();
            UnityEngine.Object.DestroyImmediate(m_obj);
            m_obj = null;
        }
    }
}

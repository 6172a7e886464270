/*
 * Keeps one halo GameObject, built from the "halo_tips" prefab under the city map root, which can
 * be shown, hidden and moved onto a target object. Single creates the shared instance on first use
 * and runs Init on it.
 */
using UnityEngine;

public class HaloTip
{
    GameObject m_Halo;

    public static HaloTip m_inst = null;

    public static HaloTip Single
    {
        get
        {
            if (m_inst == null)
            {
                m_inst = MemoryManage.Create(new HaloTip());

                m_inst.Init();
            }

            return m_inst;
        }
    }

    private void Init()
    {
        Packet pack = Packet.GetPacket("tuiguan_share");

        var preHalo = pack.Load("halo_tips") as GameObject;

        // If the city map root does not exist yet, m_Halo stays null. SetActive and SetTarget then
        // call Init again, loading the prefab each time until the root exists.
        if (CityMapManager.Single.m_rootCM != null)
        {
            m_Halo = (GameObject)GameObjectExtension.InstantiateFromPreobj(preHalo, CityMapManager.Single.m_rootCM);
        }
    }

    public void SetActive(bool isActive)
    {
        if (m_Halo != null)
        {
            m_Halo.SetActive(isActive);
        }
        else
        {
            Init();
            if (m_Halo != null)
            {
                m_Halo.SetActive(isActive);
            }
        }
    }

    public void SetTarget(GameObject go)
    {
        if (go != null)
        {
            if (m_Halo == null)
            {
                Init();
            }
            if (m_Halo != null)
            {
                // Only the world position is copied. The halo is not parented to go, so it does
                // not follow later moves unless SetTarget is called again.
                m_Halo.transform.position = go.transform.position;
            }
        }
    }
}

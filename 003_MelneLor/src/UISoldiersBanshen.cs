/*
 * Loads an army's soldier texture into the attached UITexture asynchronously. SetIcon records only
 * the latest request and, if no load is running, starts one coroutine on the CoroutineManage
 * singleton. The loop keeps loading until no newer positive ID is pending, so rapid calls coalesce
 * into the most recent one.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using MonoEX;

[RequireComponent(typeof(UITexture))]
[AddComponentMenu("QK/UI/UISoldiersBanshen")]
internal class UISoldiersBanshen : MonoBehaviour
{
    UITexture m_Texture;
    int m_SetID = -1;
    bool m_SetIsZhuanshen = false;
    bool m_coDoing = false;
    public void Awake()
    {
        m_Texture = GetComponent<UITexture>();
    }

    public void SetIcon(int armyID, bool isZhuansheng)
    {
        m_SetID = armyID;
        m_SetIsZhuanshen = isZhuansheng;

        if (!m_coDoing)
        {
            m_coDoing = true;
            SingletonAuto<CoroutineManage>.Single.StartCoroutine(coSetHeroID());
        }
    }

    IEnumerator coSetHeroID()
    {
        while (m_SetID > 0)
        {
            int armyid = m_SetID;
            bool isZhuanshen = m_SetIsZhuanshen;
            m_SetID = -1;
            string newPackName = Singleton<SData_Army>.Single.Get(armyid).SoldierBanshen;
            Packet soldierPacket = Packet.LoadPacket(newPackName);
            while (!soldierPacket.Ready) { yield return null; }
            // Zhuansheng requests load the asset suffixed _2, others the one suffixed _1, from the
            // packet named by the army's SoldierBanshen.
            Texture texture = soldierPacket.Load(newPackName + (isZhuanshen ? "_2" : "_1")) as Texture;
            m_Texture.mainTexture = texture;
        }
        m_coDoing = false;
    }
}

using System.Collections;
using UnityEngine;
using MonoEX;

/// <summary>
/// A hero's half-body picture on a UITexture, loaded from the packet the hero row names
/// (HeroBanshen); the texture name ends in _2 for the changed form, otherwise _1.
/// </summary>
[RequireComponent(typeof(UITexture))]
internal class UIHeroBanshen : MonoBehaviour
{
    int m_SetID = -1;
    bool m_SetIsZhuanshen = false;
    bool m_coDoing = false;
    public void SetIcon(int heroID, bool isZhuansheng)
    {
        m_SetID = heroID;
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
            int heroid = m_SetID;
            bool isZhuanshen = m_SetIsZhuanshen;
            m_SetID = -1;
            string newPackName = ((HeroDataInfo)SData_Hero.Get(heroid)).HeroBanshen;
            Packet heroPacket = Packet.LoadPacket(newPackName);
            while (!heroPacket.Ready) { yield return null; }
            Texture texture = heroPacket.Load(newPackName + (isZhuanshen ? "_2" : "_1")) as Texture;
            GetComponent<UITexture>().mainTexture = texture;
        }
        m_coDoing = false;
    }
}

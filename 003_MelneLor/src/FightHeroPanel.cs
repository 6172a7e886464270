using System.Collections.Generic;

/// <summary>
/// One side's hero column of the fight window: a slot per hero (keyed by its Cid) holding what the
/// hero's display keys last set, and the drawn parts selected with each hero.
/// </summary>
public abstract class FightHeroPanel
{
    public class HeroSlot
    {
        public byte Fid;
        public int Cid;
        public int DataID;
        public int HeroActorID;
        public byte Xj;
        public byte Jj;
        public int Lvl;
        public bool ShoudongIsCD;
        public bool ShoudongFlag;
        public bool ShoudongShown;
        public byte FocusID;
        public float CDStartBfb;
        public float CDLen;
        public int Soldiers;
        public float HpBfb = 1;
        public float PowerBfb;
        public float CastLen;
        public bool CastBroken;
        public int LinkCount;
        public Dictionary<int, int> Buffs = new Dictionary<int, int>();
    }

    protected Dictionary<int, HeroSlot> m_Slots = new Dictionary<int, HeroSlot>();

    public HeroSlot GetSlot(int cid)
    {
        HeroSlot slot;
        m_Slots.TryGetValue(cid, out slot);
        return slot;
    }

    /// <summary>
    /// The cid of the hero at formation slot fid with that data id, or -1.
    /// </summary>
    public int FindCid(byte fid, int dataID)
    {
        foreach (HeroSlot slot in m_Slots.Values)
        {
            if (slot.Fid == fid && slot.DataID == dataID) return slot.Cid;
        }
        return -1;
    }

    public HeroSlot Add(byte fid, int cid, int dataID, int heroActorID, byte xj, byte jj, int lvl, bool shoudongIsCD, bool shoudongFlag)
    {
        HeroSlot slot = new HeroSlot { Fid = fid, Cid = cid, DataID = dataID, HeroActorID = heroActorID, Xj = xj, Jj = jj, Lvl = lvl, ShoudongIsCD = shoudongIsCD, ShoudongFlag = shoudongFlag };
        m_Slots[cid] = slot;
        return slot;
    }

    protected void Set(int cid, System.Action<HeroSlot> set)
    {
        HeroSlot slot = GetSlot(cid);
        if (slot != null) set(slot);
    }

    public void SetBuff(int cid, int bid, int effectID)
    {
        // A positive effect id shows the buff; zero or less takes it off.
        Set(cid, s => { if (effectID > 0) s.Buffs[bid] = effectID; else s.Buffs.Remove(bid); });
    }

    public void Clear()
    {
        m_Slots.Clear();
    }
}

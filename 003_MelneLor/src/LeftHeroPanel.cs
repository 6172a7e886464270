using System.Collections.Generic;

/// <summary>
/// The attacker's hero column: beside the slots it knows the drawn parts selected with each hero
/// and the hero whose stage has begun.
/// </summary>
public class LeftHeroPanel : FightHeroPanel
{
    Dictionary<MelneLor.ISelectableHeroObj, int> m_Selected = new Dictionary<MelneLor.ISelectableHeroObj, int>();
    int m_FocusCid = -1;

    public void M75DF(byte fid, int cid, int dataID, int heroActorID, byte xj, byte jj, int lvl, bool shoudongIsCD, bool sdDirChoice) { Add(fid, cid, dataID, heroActorID, xj, jj, lvl, shoudongIsCD, sdDirChoice); }
    public void MD57D(int cid) { Set(cid, s => s.ShoudongShown = true); }
    public void M60C3(int cid) { Set(cid, s => s.ShoudongShown = false); }
    /// <summary>True once a hero of this side holds the focus.</summary>
    public bool PBEB9 { get { return m_FocusCid >= 0; } }
    public void M3181(int cid, byte focusID) { Set(cid, s => { s.FocusID = focusID; m_FocusCid = cid; }); }
    public void M778D(int cid, float startBfb, float len) { Set(cid, s => { s.CDStartBfb = startBfb; s.CDLen = len; }); }
    public void MBE93(int cid, int num) { Set(cid, s => s.Soldiers = num); }
    public void M8E57(int cid, float hpBfb) { Set(cid, s => s.HpBfb = hpBfb); }
    public void M19BC(int cid, float powerBfb) { Set(cid, s => s.PowerBfb = powerBfb); }
    public void M2F2(int cid, int bid, int effectID) { SetBuff(cid, bid, effectID); }
    public void M144(int cid) { Set(cid, s => s.LinkCount++); }
    public void MD51C(int cid, bool broken) { Set(cid, s => { s.CastLen = 0; s.CastBroken = broken; }); }
    public void M332E(int cid, float len, bool broken) { Set(cid, s => { s.CastLen = len; s.CastBroken = broken; }); }
    public void M49F8(int cid, MelneLor.ISelectableHeroObj obj) { m_Selected[obj] = cid; }
    public void MD55D(MelneLor.ISelectableHeroObj obj) { m_Selected.Remove(obj); }
    /// <summary>The column position (from 0, in the order the heroes came) of the hero at formation slot fid, or -1.</summary>
    public int MEA7A(int fid) { int i = 0; foreach (HeroSlot s in m_Slots.Values) { if (s.Fid == fid) return i; i++; } return -1; }
}

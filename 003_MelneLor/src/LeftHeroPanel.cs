using System.Collections.Generic;

/// <summary>
/// The attacker's hero column: beside the slots it knows the drawn parts selected with each hero
/// and the hero whose stage has begun.
/// </summary>
public class LeftHeroPanel : FightHeroPanel
{
    Dictionary<MelneLor.ISelectableHeroObj, int> m_Selected = new Dictionary<MelneLor.ISelectableHeroObj, int>();
    int m_FocusCid = -1;

    public void ShowShoudongIcon(int cid) { Set(cid, s => s.ShoudongShown = true); }
    public void HideShoudongIcon(int cid) { Set(cid, s => s.ShoudongShown = false); }
    /// <summary>True once a hero of this side holds the focus.</summary>
    public bool HasFocus { get { return m_FocusCid >= 0; } }
    public void SetFocus(int cid, byte focusID) { Set(cid, s => { s.FocusID = focusID; m_FocusCid = cid; }); }
    public void SetCD(int cid, float startBfb, float len) { Set(cid, s => { s.CDStartBfb = startBfb; s.CDLen = len; }); }
    public void SetSoldiers(int cid, int num) { Set(cid, s => s.Soldiers = num); }
    public void SetHpBfb(int cid, float hpBfb) { Set(cid, s => s.HpBfb = hpBfb); }
    public void SetPowerBfb(int cid, float powerBfb) { Set(cid, s => s.PowerBfb = powerBfb); }
    public void AddLink(int cid) { Set(cid, s => s.LinkCount++); }
    public void EndCast(int cid, bool broken) { Set(cid, s => { s.CastLen = 0; s.CastBroken = broken; }); }
    public void SetCast(int cid, float len, bool broken) { Set(cid, s => { s.CastLen = len; s.CastBroken = broken; }); }
    public void SetSelectHero(int cid, MelneLor.ISelectableHeroObj obj) { m_Selected[obj] = cid; }
    public void RemoveSelected(MelneLor.ISelectableHeroObj obj) { m_Selected.Remove(obj); }
    /// <summary>The column position (from 0, in the order the heroes came) of the hero at formation slot fid, or -1.</summary>
    public int ColumnIndexOf(int fid) { int i = 0; foreach (HeroSlot s in m_Slots.Values) { if (s.Fid == fid) return i; i++; } return -1; }
}

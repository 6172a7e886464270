/// <summary>
/// The defender's hero column.
/// </summary>
public class RightHeroPanel : FightHeroPanel
{
    /// <summary>
    /// Each method passes Set the hero id and a change to apply to that hero's state; the setters
    /// overwrite one field.
    /// </summary>
    public void ShowShoudongIcon(int cid) { Set(cid, s => s.ShoudongShown = true); }
    public void HideShoudongIcon(int cid) { Set(cid, s => s.ShoudongShown = false); }
    public void SetCD(int cid, float startBfb, float len) { Set(cid, s => { s.CDStartBfb = startBfb; s.CDLen = len; }); }
    public void SetSoldiers(int cid, int num) { Set(cid, s => s.Soldiers = num); }
    public void SetHpBfb(int cid, float hpBfb) { Set(cid, s => s.HpBfb = hpBfb); }
    public void SetPowerBfb(int cid, float powerBfb) { Set(cid, s => s.PowerBfb = powerBfb); }
    /// <summary>
    /// This increments rather than sets, so each call adds one link.
    /// </summary>
    public void AddLink(int cid) { Set(cid, s => s.LinkCount++); }
}

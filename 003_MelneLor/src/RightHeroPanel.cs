/// <summary>
/// The defender's hero column.
/// </summary>
public class RightHeroPanel : FightHeroPanel
{
    public void MD4F7(byte fid, int cid, int dataID, int heroActorID, byte xj, byte jj, int lvl, bool shoudongIsCD, bool shoudongIsNengliang) { Add(fid, cid, dataID, heroActorID, xj, jj, lvl, shoudongIsCD, shoudongIsNengliang); }
    public void M4935(int cid) { Set(cid, s => s.ShoudongShown = true); }
    public void MD49A(int cid) { Set(cid, s => s.ShoudongShown = false); }
    public void M1955(int cid, float startBfb, float len) { Set(cid, s => { s.CDStartBfb = startBfb; s.CDLen = len; }); }
    public void M7726(int cid, int num) { Set(cid, s => s.Soldiers = num); }
    public void MBE2D(int cid, float hpBfb) { Set(cid, s => s.HpBfb = hpBfb); }
    public void MEBC1(int cid, float powerBfb) { Set(cid, s => s.PowerBfb = powerBfb); }
    public void M32C8(int cid, int bid, int effectID) { SetBuff(cid, bid, effectID); }
    public void M605C(int cid) { Set(cid, s => s.LinkCount++); }
}

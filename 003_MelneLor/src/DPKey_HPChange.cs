/// <summary>
/// Key with fixed 0.1 length; the constructor's hp argument becomes lostHP, stored alongside hpBfb,
/// isGeneralAttack and attackerDataID, and Cut leaves everything unchanged.
/// </summary>
public class DPKey_HPChange : DP_Key {
	public readonly int attackerDataID;
	public readonly int lostHP;
	public readonly float hpBfb;
	public readonly bool isGeneralAttack;
	public DPKey_HPChange(float startTime, int hp, float hpBfb, bool isHeroHit, bool isGeneralAttack, int attackerDataID) {
        StartTime = startTime;
		len = 0.1f;
		lostHP = hp;
		this.hpBfb = hpBfb;
		this.attackerDataID = attackerDataID;
		this.isGeneralAttack = isGeneralAttack;
	}


	public override DPKeyType KeyType { get { return DPKeyType.HPChange; } }
	public override void Cut(float endTime) { }
}

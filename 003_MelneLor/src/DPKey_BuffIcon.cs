///<summary>获取Buff Icon </summary>
public class DPKey_BuffIcon : DP_Key {
	public readonly ArmyFlag AttackerFlag;
	public readonly int bid;
	public readonly int EffectID;
	public readonly int SkillID;

	/// <summary>
	/// Argument order differs from field order: skillID comes before effectID, so callers must
	/// match positions.
	/// </summary>
	public DPKey_BuffIcon(float startTime, int bid, int skillID, int effectID, ArmyFlag attackerFlag) {
		StartTime = startTime;
		// A fixed 0.1 length is set here, and Cut never changes it.
		len = 0.1f;
		this.bid = bid;
		EffectID = effectID;
		SkillID = skillID;
		AttackerFlag = attackerFlag;
	}


	public override DPKeyType KeyType { get { return DPKeyType.BuffIcon; } }

	public override void Cut(float endTime) { }
}

/*
 * Timeline key holding only an ArmyType; the constructor leaves StartTime and len at zero, and Cut
 * does nothing.
 */
using MelneLor;

///<summary>根据类型变更CM动画片段 </summary>
public class DPKey_ChangeAvatarCM : DP_Key {
	public readonly ArmyType m_CMType;

	public DPKey_ChangeAvatarCM(ArmyType cmType) {
		m_CMType = cmType;
	}

	public override DPKeyType KeyType { get { return DPKeyType.ChangeAvatarCM; } }
	public override void Cut(float endTime) { }
}

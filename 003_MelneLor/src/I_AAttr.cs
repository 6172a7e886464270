/// <summary>
/// Attribute with a base value and two terms, addBFB and addV, each changed by Jia, Jian and Set
/// methods; ToFloat gives a single value, and Merge folds in another I_AAttr scaled by xishu, which
/// defaults to 1.
/// </summary>
public interface I_AAttr
{
	float addBFB { get; }

	float addV { get; }

	void JV(int v);

	void SetV(int v);

	void JiaAddBFB(float v);

	void JianAddBFB(float v);

	void SetAddBFB(float v);

	void JiaAddV(float v);

	void JianAddV(float v);

	void SetAddV(float v);

	float ToFloat();

	float AddV { get; }

	float AddBFB { get; }

	float BaseV { get; }

	void Merge(I_AAttr other, bool IsApply, float xishu = 1f);
}

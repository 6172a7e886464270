/// <summary>
/// A straight move: the same key as DPKey_ArcMoveTo (same fields and length), played as a plain move.
/// </summary>
public class DPKey_MoveTo : DPKey_ArcMoveTo {
	public DPKey_MoveTo(float startTime, float speed, float fromX, float fromZ, float toX, float toZ, float dirX, float dirZ)
		: base(startTime, speed, fromX, fromZ, toX, toZ, dirX, dirZ) {
	}

	public override DPKeyType KeyType { get { return DPKeyType.MoveTo; } }
}

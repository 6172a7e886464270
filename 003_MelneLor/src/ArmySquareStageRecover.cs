/// <summary>
/// Holds fid, cd and hp, with cd and hp starting at -1.
/// </summary>
public class ArmySquareStageRecover
{
	public byte fid = 0;
	public float cd = -1;
	public int hp = -1;

	public ArmySquareStageRecover()
	{ }
}

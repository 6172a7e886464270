/*
 * Pairs a SoldierType with a float Modulus; conStr appends both, with no separator, into a new
 * StringBuilder.
 */
using System.Text;

public class ArmyRestraintOnce
{
	public SoldierType type;
	public float Modulus;

	public ArmyRestraintOnce()
	{ }

	public StringBuilder conStr()
	{
		StringBuilder s = new StringBuilder();
		s.Append(this.type);
		s.Append(this.Modulus);
		return s;
	}
}

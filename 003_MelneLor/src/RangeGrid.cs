/*
 * Holds two short offsets and four byte values; Clone fills the instance returned by
 * PrivaLix.Create with all six fields of this one.
 */
using System.Runtime.CompilerServices;

public class RangeGrid
{
	public short OffsetX;
	public short OffsetZ;
	public byte AngleOrder;
	public byte flyRadian;
	public byte plyAudioCount;
	public byte flyDir;

	public RangeGrid Clone()
	{
		RangeGrid obj = PrivaLix.Create<RangeGrid>(new RangeGrid());
		obj.OffsetX = this.OffsetX;
		obj.OffsetZ = this.OffsetZ;
		obj.AngleOrder = this.AngleOrder;
		obj.flyRadian = this.flyRadian;
		obj.plyAudioCount = this.plyAudioCount;
		obj.flyDir = this.flyDir;
		return obj;
	}
}

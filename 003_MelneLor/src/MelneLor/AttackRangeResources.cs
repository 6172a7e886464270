/*
 * Plain data for an attack range: a XingzhuangEnum, byte sizes, x and z offsets, a Y rotation, a
 * cid and a style ID.
 */
namespace MelneLor
{
	public struct AttackRangeResources
	{
		public XingzhuangEnum tp;
		public byte changOrRadius;
		public byte kuan;
		public float offsetx;
		public float offsetz;
		public float rotY;
		public int cid;
		public byte StyleID;
	}
}

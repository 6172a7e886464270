/*
 * The self and target actor IDs, plus a cid.
 */
namespace MelneLor
{
	public struct ObjLineResources
	{
		public int SelfActID;
		public int TargetActID;
		public int cid;
	}
}

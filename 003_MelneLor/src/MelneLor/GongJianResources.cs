/*
 * Plain data with an ID, a direction flag and three floats, x, y and z.
 */
namespace MelneLor
{
	public struct GongJianResources
	{
		public int GongJianID;
		public bool IsDirRight;
		public float x;
		public float y;
		public float z;
	}
}

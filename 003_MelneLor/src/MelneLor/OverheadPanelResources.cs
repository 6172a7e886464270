/*
 * Plain data for an overhead panel: x and z, data, hero and focus IDs, heroLvl, and flags such as
 * IsAttack and SDDirChoice.
 */
namespace MelneLor
{
	public struct OverheadPanelResources
	{
		public float x;
		public float z;
		public int DataID;
		public byte Fid;
		public int Cid;
		public bool IsAttack;
		public int HeroActorID;
		public byte xj;
		public byte jj;
		public int heroLvl;
		public byte focusID;
		public bool ShoudongIsCD;
		public bool ShoudongIsNengliang;
		public bool SDDirChoice;
	}
}

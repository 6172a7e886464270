/*
 * Plain data for a panel: data ID, Cid, an attack flag and the hero's actor ID.
 */
namespace MelneLor
{
	public struct BelowPanelResources
	{
		public int DataID;
		public int Cid;
		public bool IsAttack;
		public int HeroActorID;
	}
}

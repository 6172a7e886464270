/*
 * Plain data for building an avatar: mesh and texture pack names, a colour index, an
 * AvatarMaterialType, the data ID and several flags.
 */
namespace MelneLor
{
	public struct AvatarResources
	{
		public string MeshPackName;
		public string TexturePackName;
		public byte FlogColorIndex;
		public AvatarMaterialType cmType;
		public bool IsHero;
		public int DataID;
		public bool colorMat;
		public bool NeedPostMoveEvent;
	}
}

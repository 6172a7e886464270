/*
 * Names for a frame animation: the template and the texture, each with its pack.
 */
namespace MelneLor
{
	public struct FrameAnimationResources
	{
		public string mbName;
		public string templatePackName;
		public string templateName;
		public string texturePackName;
		public string textureName;
	}
}

global using FriendlyEvType = MelneLor.ResourceCategory;
namespace MelneLor
{
	/// <summary>
	/// The kind of a display actor (DrawActorBase.actorType), under the names its users give the values.
	/// </summary>
	public enum ResourceCategory : int
	{
		FC643 = 0,
		F3ADE = 1,
		FC0A = 2,
		FDD0D = 3,
		F39951A8 = 4,
		F7F3C = 5,
		F9A18 = 6,
		FEB3 = 7,
		FF540 = 8,
		F69DB = 9,
		ChangeAvatarEvInfo = FC643,
		ObjLine = F69DB,
		FlogColor = FEB3,
	}
}

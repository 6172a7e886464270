// The colour material of an avatar change (ChangeAvatarEvInfo's cmType) under the key's names.
global using ArmyType = MelneLor.AvatarMaterialType;
global using FriendlyPerformer = MelneLor.AvatarMaterialType;
namespace MelneLor
{
	/// <summary>
	/// The colour material of an avatar change (ChangeAvatarEvInfo cmType), under the names its users give the values; the last one is used by no one.
	/// </summary>
	public enum AvatarMaterialType : int
	{
		FDD6E = 0,
		F51A8 = 1,
		F7F9D = 2,
		F3B3F = 3,
		FB02 = 4,
		FC6A4 = 5,
		F98AF = 6,
		FD4A = 7,
		FF3D7 = 8,
		Type9 = 9,
	}
}

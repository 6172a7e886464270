/*
 * Write-only fade target that sets alpha, visibility and brightness.
 */
namespace MelneLor
{
	internal interface IFadeTarget
	{
		float Alpha { set; }

		bool Visible { set; }

		float Brightness { set; }
	}
}
